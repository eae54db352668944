/*
 * Runs a mouse-dodging game in the Small Basic graphics window: the player steers a 10-pixel
 * square with the mouse while three 50 by 25 blocks fall 30 pixels on each timer tick. _Main sets
 * the starting positions in shared static fields and attaches desenhar, clique and obstaculos to
 * mouse moves, clicks and the timer. Each redraw and each tick ends in verificandosetriscou, which
 * compares the cursor square with every block; a hit goes to anulandocontroles, which stops the
 * timer and leaves only the loss text. Blocks 2 and 3 are recycled and hidden through the flags
 * camuflagem and saiu and the counter vez.
 */
using System;
using Microsoft.SmallBasic.Library;
[global::System.Runtime.CompilerServices.CompilerGenerated()]
internal sealed class _SmallBasicProgram
{
    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive posicaodalinha;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive ydoobstaculos;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive xdoobstaculos;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive ydoobstaculos2;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive xdoobstaculos2;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive ydoobstaculos3;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive xdoobstaculos3;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive camuflar2;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive camuflar3;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive vez;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive voceperdeu;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive saiu;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    static Primitive camuflagem;

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal static void _Main() {
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
        global::Microsoft.SmallBasic.Library.GraphicsWindow.Show();
        global::Microsoft.SmallBasic.Library.GraphicsWindow.Height = 600m;
        global::Microsoft.SmallBasic.Library.GraphicsWindow.Width = 500m;
        global::Microsoft.SmallBasic.Library.GraphicsWindow.Top = 50m;
        _SmallBasicProgram.posicaodalinha = 250m;
        _SmallBasicProgram.ydoobstaculos = 200m;
        _SmallBasicProgram.xdoobstaculos = 150m;
        _SmallBasicProgram.ydoobstaculos2 = 200m;
        _SmallBasicProgram.xdoobstaculos2 = 250m;
        _SmallBasicProgram.ydoobstaculos3 = 200m;
        _SmallBasicProgram.xdoobstaculos3 = 350m;
        _SmallBasicProgram.camuflar2 = ((Primitive)"Black");
        _SmallBasicProgram.camuflar3 = ((Primitive)"Black");
        _SmallBasicProgram.vez = 0m;
        _SmallBasicProgram.voceperdeu = ((Primitive)"False");
        _SmallBasicProgram.saiu = ((Primitive)"False");
        global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseMove += new global::Microsoft.SmallBasic.Library.SmallBasicCallback(_SmallBasicProgram.desenhar);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseDown += new global::Microsoft.SmallBasic.Library.SmallBasicCallback(_SmallBasicProgram.clique);
        // Each tick moves the blocks 30 pixels, so a block starting at y 200 passes 500 on its
        // eleventh tick (200 + 11 × 30 = 530).
        global::Microsoft.SmallBasic.Library.Timer.Interval = 500m;
        global::Microsoft.SmallBasic.Library.Timer.Tick += new global::Microsoft.SmallBasic.Library.SmallBasicCallback(_SmallBasicProgram.obstaculos);
        global::Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
        Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
    }

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal static void clique() {
        global::Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
        // A click moves the line and redraws at once instead of waiting for the next mouse move.
        _SmallBasicProgram.posicaodalinha += 1m;
        _SmallBasicProgram.desenhar();
    }

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal static void desenhar() {
        // Clearing wipes the blocks too, so after a mouse move only the cursor, frame and line
        // show until obstaculos draws the blocks again.
        global::Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawRectangle(global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseX - 5m, global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseY - 5m, 10m, 10m);
        // Frame from (50, 200) to (450, 550), the area the blocks fall through.
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawRectangle((Primitive)50m, (Primitive)200m, (Primitive)400m, (Primitive)350m);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(posicaodalinha, 50m, posicaodalinha, 75m);
        // Checking here catches a mouse moved into a block at once, not only on the next tick.
        _SmallBasicProgram.verificandosetriscou();
    }

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal static void obstaculos() {
        _SmallBasicProgram.ydoobstaculos += 30m;
        _SmallBasicProgram.ydoobstaculos2 += 30m;
        _SmallBasicProgram.ydoobstaculos3 += 30m;
        // The pen is set to Black before desenhar so the cursor and frame are never drawn in a
        // block's White; the blocks are drawn after desenhar because it clears the window.
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = (Primitive)"Black";
        _SmallBasicProgram.desenhar();
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawRectangle(_SmallBasicProgram.xdoobstaculos, _SmallBasicProgram.ydoobstaculos, (Primitive)50m, (Primitive)25m);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = _SmallBasicProgram.camuflar2;
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawRectangle(_SmallBasicProgram.xdoobstaculos2, _SmallBasicProgram.ydoobstaculos2, (Primitive)50m, (Primitive)25m);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = _SmallBasicProgram.camuflar3;
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawRectangle(_SmallBasicProgram.xdoobstaculos3, _SmallBasicProgram.ydoobstaculos3, (Primitive)50m, (Primitive)25m);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = (Primitive)"Black";
        // These restores run before the wrap checks and before vez is advanced, so they see the
        // count from the previous tick; each puts its block back at y 200 in Black and clears
        // camuflagem.
        if (Primitive.ConvertToBoolean(_SmallBasicProgram.vez == (Primitive)3m)) {
            _SmallBasicProgram.ydoobstaculos2 = 200m;
            _SmallBasicProgram.camuflar2 = (Primitive)"Black";
            _SmallBasicProgram.camuflagem = (Primitive)"False";
        }
        // Reaching 8 also clears saiu, which stops vez from counting until block 1 wraps again.
        if (Primitive.ConvertToBoolean(_SmallBasicProgram.vez == (Primitive)8m)) {
            _SmallBasicProgram.ydoobstaculos3 = 200m;
            _SmallBasicProgram.camuflar3 = (Primitive)"Black";
            _SmallBasicProgram.camuflagem = (Primitive)"False";
            _SmallBasicProgram.saiu = (Primitive)"False";
        }
        // Block 1 is never hidden: it jumps back to y 200 at a new x. GetRandomNumber(300) gives 1
        // to 300, so x is 51 to 350 and the block ends by x 400, inside the frame.
        if (Primitive.ConvertToBoolean(_SmallBasicProgram.ydoobstaculos > (Primitive)500m)) {
            _SmallBasicProgram.saiu = (Primitive)"True";
            _SmallBasicProgram.ydoobstaculos = 200m;
            _SmallBasicProgram.xdoobstaculos = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Primitive)300m) + (Primitive)50m;
        }
        // Block 2 is not moved back up here; it keeps falling in White until the vez == 3 branch
        // returns it to y 200.
        if (Primitive.ConvertToBoolean(Primitive.op_And(_SmallBasicProgram.ydoobstaculos2 > (Primitive)500m, _SmallBasicProgram.camuflagem == (Primitive)"False"))) {
            _SmallBasicProgram.camuflar2 = (Primitive)"White";
            _SmallBasicProgram.xdoobstaculos2 = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Primitive)300m) + (Primitive)50m;
            _SmallBasicProgram.camuflagem = (Primitive)"True";
        }
        // Recycling block 3 resets vez to 0, which starts the count again. Because camuflagem was
        // set just above, this cannot run in the same tick that block 2 was recycled. It runs only
        // while block 3 is still black, so the vez == 3 branch clearing camuflagem does not recycle
        // a hidden block 3 again and vez can reach 8.
        if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And(_SmallBasicProgram.ydoobstaculos3 > (Primitive)500m, _SmallBasicProgram.camuflagem == (Primitive)"False"), _SmallBasicProgram.camuflar3 == (Primitive)"Black"))) {
            _SmallBasicProgram.vez = 0m;
            _SmallBasicProgram.camuflar3 = (Primitive)"White";
            _SmallBasicProgram.xdoobstaculos3 = Microsoft.SmallBasic.Library.Math.GetRandomNumber((Primitive)300m) + (Primitive)50m;
            _SmallBasicProgram.camuflagem = (Primitive)"True";
        }
        // After block 1 wraps, vez reads 1, 2, 3 at the end of successive ticks, so the vez == 3
        // restore fires three ticks after the wrap unless block 3 is recycled first.
        if (Primitive.ConvertToBoolean(_SmallBasicProgram.saiu == (Primitive)"True")) {
            _SmallBasicProgram.vez += 1m;
        }
        // This second check catches a block that moved onto a cursor that has stayed still.
        _SmallBasicProgram.verificandosetriscou();
    }

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal static void verificandosetriscou() {
        // The test uses the top-left corner of the cursor square with strict comparisons. Example:
        // a block at (150, 200) and the mouse at (160, 215) give corner (155, 210), inside 150 to
        // 200 by 200 to 225, so the game is lost.
        Primitive squareX = global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseX - (Primitive)5m;
        Primitive squareY = global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseY - (Primitive)5m;
        if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And(Primitive.op_And(squareX > _SmallBasicProgram.xdoobstaculos, squareX < _SmallBasicProgram.xdoobstaculos + (Primitive)50m), squareY > _SmallBasicProgram.ydoobstaculos), squareY < _SmallBasicProgram.ydoobstaculos + (Primitive)25m))) {
            _SmallBasicProgram.anulandocontroles();
        }
        squareX = global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseX - (Primitive)5m;
        squareY = global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseY - (Primitive)5m;
        if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And(Primitive.op_And(squareX > _SmallBasicProgram.xdoobstaculos2, squareX < _SmallBasicProgram.xdoobstaculos2 + (Primitive)50m), squareY > _SmallBasicProgram.ydoobstaculos2), squareY < _SmallBasicProgram.ydoobstaculos2 + (Primitive)25m))) {
            _SmallBasicProgram.anulandocontroles();
        }
        squareX = global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseX - (Primitive)5m;
        squareY = global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseY - (Primitive)5m;
        // Pen color is not checked, so a block drawn in White still ends the game.
        if (Primitive.ConvertToBoolean(Primitive.op_And(Primitive.op_And(Primitive.op_And(squareX > _SmallBasicProgram.xdoobstaculos3, squareX < _SmallBasicProgram.xdoobstaculos3 + (Primitive)50m), squareY > _SmallBasicProgram.ydoobstaculos3), squareY < _SmallBasicProgram.ydoobstaculos3 + (Primitive)25m))) {
            _SmallBasicProgram.anulandocontroles();
        }
    }

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal static void anulandocontroles() {
        _SmallBasicProgram.perdeu();
        // perdeu takes the place of desenhar and clique as the mouse handlers, so after a loss each
        // mouse event only draws the loss message again.
        global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseMove += new global::Microsoft.SmallBasic.Library.SmallBasicCallback(_SmallBasicProgram.perdeu);
        global::Microsoft.SmallBasic.Library.GraphicsWindow.MouseDown += new global::Microsoft.SmallBasic.Library.SmallBasicCallback(_SmallBasicProgram.perdeu);
        // Pausing stops obstaculos, so no later tick clears the loss text through desenhar.
        global::Microsoft.SmallBasic.Library.Timer.Pause();
    }

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    internal static void perdeu() {
        // Clearing first leaves the text alone in the window each time a mouse event calls this.
        global::Microsoft.SmallBasic.Library.GraphicsWindow.Clear();
        global::Microsoft.SmallBasic.Library.GraphicsWindow.DrawText((Primitive)30m, (Primitive)80m, (Primitive)"VOCÊ PERDEU!");
    }

    [global::System.Runtime.CompilerServices.CompilerGenerated()]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    public _SmallBasicProgram() {
    }
}
