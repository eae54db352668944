// Stand-in for Microsoft.SmallBasic.Library, which no package registry serves: only what
// src/_SmallBasicProgram.cs calls, written from those calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>The program's window. It shows an image that the Draw methods paint on.</summary>
    public static class GraphicsWindow
    {
        internal static Form form;
        internal static Bitmap image;
        static readonly Pen pen = new Pen(Color.Black);
        static Primitive mouseX, mouseY;

        /// <summary>Like a Small Basic event, each mouse event holds one handler: a new one takes the place of the last.</summary>
        internal static SmallBasicCallback mouseMove, mouseDown;

        public static event SmallBasicCallback MouseMove { add { mouseMove = value; } remove { mouseMove -= value; } }

        public static event SmallBasicCallback MouseDown { add { mouseDown = value; } remove { mouseDown -= value; } }

        public static Primitive Width { set { Resize((int)value.Number, form.ClientSize.Height); } }

        public static Primitive Height { set { Resize(form.ClientSize.Width, (int)value.Number); } }

        public static Primitive Top { set { form.Top = (int)value.Number; } }

        /// <summary>
        /// Only color names such as Black are read here, and Color.FromName gives a transparent
        /// color for anything else, unlike Small Basic, which also takes hex codes like #FF0000.
        /// </summary>
        public static Primitive PenColor { set { pen.Color = Color.FromName(value.ToString()); } }

        public static Primitive MouseX => mouseX;

        public static Primitive MouseY => mouseY;

        public static void Show()
        {
            form = new Form { StartPosition = FormStartPosition.Manual, BackgroundImageLayout = ImageLayout.None };
            form.MouseMove += OnMouseMove;
            form.MouseDown += OnMouseDown;
            Resize(form.ClientSize.Width, form.ClientSize.Height);
            form.Show();
        }

        public static void Clear() => Paint(graphics => graphics.Clear(Color.White));

        public static void DrawRectangle(Primitive x, Primitive y, Primitive width, Primitive height) =>
            Paint(graphics => graphics.DrawRectangle(pen, (float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number));

        public static void DrawLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2) =>
            Paint(graphics => graphics.DrawLine(pen, (float)x1.Number, (float)y1.Number, (float)x2.Number, (float)y2.Number));

        public static void DrawText(Primitive x, Primitive y, Primitive text) =>
            Paint(graphics => graphics.DrawString(text.ToString(), form.Font, Brushes.Black, (float)x.Number, (float)y.Number));

        internal static void OnMouseMove(object sender, MouseEventArgs e)
        {
            mouseX = e.X;
            mouseY = e.Y;
            mouseMove?.Invoke();
        }

        internal static void OnMouseDown(object sender, MouseEventArgs e)
        {
            mouseX = e.X;
            mouseY = e.Y;
            mouseDown?.Invoke();
        }

        /// <summary>Runs the window until it is closed, then lets the program's handlers go.</summary>
        internal static void Run()
        {
            Application.Run(form);
            form = null;
            mouseMove = null;
            mouseDown = null;
            pen.Color = Color.Black;
            mouseX = mouseY = 0;
        }

        /// <summary>
        /// A new blank bitmap replaces the old one here, so setting Width or Height erases all
        /// drawing, unlike Small Basic, which keeps its shapes when the window is resized.
        /// </summary>
        static void Resize(int width, int height)
        {
            form.ClientSize = new Size(width, height);
            form.BackgroundImage = image = new Bitmap(width, height);
            Clear();
        }

        static void Paint(Action<Graphics> draw)
        {
            using (var graphics = Graphics.FromImage(image))
            {
                draw(graphics);
            }
            form.Invalidate();
        }
    }
}
