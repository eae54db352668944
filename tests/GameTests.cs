/*
 * Plays the game against the stubbed library and judges it by the pixels painted on the window's
 * bitmap. Play starts _SmallBasicProgram._Main and arms a one-shot Windows Forms timer; its tick
 * can only arrive once the message loop runs, so each test's steps run inside the live game and
 * then close the window. Steps feed mouse events and timer ticks straight to the stubs' handlers,
 * so nothing waits on real input or time. A failure in the steps is kept and rethrown only after
 * _Main returns.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Xunit;
using Timer = Microsoft.SmallBasic.Library.Timer;

public class GameTests
{
    /// <summary>Starts the game as its start does, runs the steps once the window's loop runs, then closes the window.</summary>
    static void Play(Action steps)
    {
        // An exception thrown inside the tick handler would escape into the message loop, so it is
        // kept here and the window still gets closed.
        Exception failure = null;
        // Interval 1 makes the steps run on the first tick after the loop starts, when the window
        // already exists.
        var start = new System.Windows.Forms.Timer { Interval = 1 };
        start.Tick += (sender, e) =>
        {
            // Stopped before the steps so they run only once.
            start.Stop();
            try
            {
                steps();
            }
            catch (Exception exception)
            {
                failure = exception;
            }
            // Closing the window ends Application.Run in the stub's Run, which lets _Main return.
            // This also happens after a failure.
            GraphicsWindow.form.Close();
        };
        start.Start();
        _SmallBasicProgram._Main();
        if (failure != null)
        {
            // ExceptionDispatchInfo rethrows the failure with its original stack trace.
            ExceptionDispatchInfo.Capture(failure).Throw();
        }
    }

    /// <summary>
    /// These call the stub's handlers directly rather than sending window messages, so MouseX and
    /// MouseY are set and the game's handler runs at once.
    /// </summary>
    static void Move(int x, int y) => GraphicsWindow.OnMouseMove(null, new MouseEventArgs(MouseButtons.None, 0, x, y, 0));

    static void Click(int x, int y) => GraphicsWindow.OnMouseDown(null, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));

    static void Ticks(int count)
    {
        for (var i = 0; i < count; i++)
        {
            // Raises Tick without the timer running, so the tick count is exact whatever Interval
            // the game set.
            Timer.OnTick(null, EventArgs.Empty);
        }
    }

    /// <summary>
    /// A brightness below 0.5 counts as ink: black gives 0 and the white background gives 1.
    /// </summary>
    static bool Ink(int x, int y) => GraphicsWindow.image.GetPixel(x, y).GetBrightness() < 0.5;

    static void AssertInk(bool expected, params int[] points)
    {
        for (var i = 0; i < points.Length; i += 2)
        {
            // The points are read as x, y pairs.
            Assert.True(Ink(points[i], points[i + 1]) == expected, $"ink at ({points[i]}, {points[i + 1]}) should be {expected}");
        }
    }

    /// <summary>
    /// The box is half-open: right and bottom are excluded.
    /// </summary>
    static int InkCount(int left, int top, int right, int bottom)
    {
        var count = 0;
        for (var x = left; x < right; x++)
        {
            for (var y = top; y < bottom; y++)
            {
                count += Ink(x, y) ? 1 : 0;
            }
        }
        return count;
    }

    static void AssertOnlyTheMessage()
    {
        // The box x 30 to 199 and y 80 to 109 must hold some ink, and that ink must be all the ink
        // in the 500 by 600 window.
        var message = InkCount(30, 80, 200, 110);
        Assert.True(message > 0);
        Assert.Equal(message, InkCount(0, 0, 500, 600));
    }

    /// <summary>The x of the first ink on row y inside the field, where a block's top edge lies, or -1.</summary>
    static int BlockAt(int y)
    {
        // Starts at 51, past the field's left edge at x 50 (ink at (50, 375) in the mouse test).
        for (var x = 51; x < 450; x++)
        {
            if (Ink(x, y))
            {
                return x;
            }
        }
        return -1;
    }

    [Fact]
    public void StartOpensTheWindowAndClosingItEndsTheProgram()
    {
        Play(() =>
        {
            Assert.True(GraphicsWindow.form.Visible);
            Assert.Equal(new Size(500, 600), GraphicsWindow.form.ClientSize);
            Assert.Equal(new Size(500, 600), GraphicsWindow.image.Size);
            Assert.Equal(50, GraphicsWindow.form.Top);
        });
        // The timer must be stopped once _Main has returned.
        Assert.False(Timer.timer.Enabled);
    }

    [Fact]
    public void MouseMoveDrawsTheSquareOnItWithTheFieldAndTheMarker()
    {
        Play(() =>
        {
            Move(100, 100);
            AssertInk(true, 95, 95, 105, 105, 50, 375, 450, 375, 250, 200, 250, 550, 250, 50, 250, 75);
            // Ink at (95, 95) but none at (94, 95) or at the centre (100, 100), so the square is
            // an outline 10 pixels wide. The marker's ends lie at y 50 and 75.
            AssertInk(false, 94, 95, 100, 100, 250, 375, 250, 49, 250, 76, 251, 60);
        });
    }

    [Fact]
    public void ClickMovesTheMarkerOnePixelRight()
    {
        Play(() =>
        {
            Click(100, 100);
            AssertInk(true, 251, 50, 251, 75);
            AssertInk(false, 250, 60);
        });
    }

    [Fact]
    public void TickMovesTheBlocksDownAndBlock1ComesBackAtTheTop()
    {
        Play(() =>
        {
            Ticks(1);
            // After one tick, rows 230 and 255 hold ink at these x and row 215 holds none.
            AssertInk(true, 150, 230, 200, 255, 250, 230, 300, 255, 350, 230, 400, 255);
            AssertInk(false, 150, 215, 250, 215, 350, 215);
            Ticks(11);
            var x = BlockAt(230);
            Assert.InRange(x, 51, 350);
            // A block's top edge is on row 230 and its other edge is 50 to the right and 25 lower.
            AssertInk(true, x + 50, 255);
        });
    }

    [Fact]
    public void TouchingABlockShowsOnlyTheLossMessageAndStopsTheBlocks()
    {
        Play(() =>
        {
            Move(155, 215);
            AssertInk(true, 50, 375);
            // (155, 215) is still in play, and moving 10 pixels right to (165, 215) is expected to
            // touch a block.
            Move(165, 215);
            AssertOnlyTheMessage();
            Assert.False(Timer.timer.Enabled);
            Move(170, 215);
            // Both events now hold perdeu, which replaced the game's handlers, so later moves and
            // clicks leave only the message.
            Assert.Equal(new SmallBasicCallback(_SmallBasicProgram.perdeu), GraphicsWindow.mouseMove);
            Assert.Equal(new SmallBasicCallback(_SmallBasicProgram.perdeu), GraphicsWindow.mouseDown);
            Move(100, 100);
            AssertOnlyTheMessage();
            Click(100, 100);
            AssertOnlyTheMessage();
        });
        // A fresh game in the same process works because the stub's Run and Timer.End clear the
        // handlers, pen, mouse and timer when the window closes.
        Play(() =>
        {
            Move(180, 245);
            // The pointer stays still and one tick is expected to bring a block onto it.
            Ticks(1);
            AssertOnlyTheMessage();
            Assert.False(Timer.timer.Enabled);
        });
    }

    [Fact]
    public void Block2ComesBackAtTheTopOnceVezReaches3AndBlock3OnceItReaches8()
    {
        Play(() =>
        {
            Ticks(14);
            // After 14 ticks no block's top edge is on row 230, and the 15th tick brings one
            // there.
            Assert.Equal(-1, BlockAt(230));
            Ticks(1);
            var x = BlockAt(230);
            Assert.InRange(x, 51, 350);
            AssertInk(true, x + 50, 255);
            // Block 3 comes back black on the 22nd tick and falls beside block 1, which comes back on
            // the 33rd, so on the 34th it is the only block, below the field.
            Ticks(19);
            Assert.InRange(BlockAt(560), 51, 350);
        });
    }
}
