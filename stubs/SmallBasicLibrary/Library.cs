// Stand-in for Microsoft.SmallBasic.Library, which no package registry serves: only what
// src/_SmallBasicProgram.cs calls, written from those calls.
using System;

namespace Microsoft.SmallBasic.Library
{
    public delegate void SmallBasicCallback();

    /// <summary>Raises Tick every Interval milliseconds on the window's thread.</summary>
    public static class Timer
    {
        internal static readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        static Timer()
        {
            timer.Tick += OnTick;
        }

        public static event SmallBasicCallback Tick;

        public static Primitive Interval
        {
            set
            {
                timer.Interval = (int)value.Number;
                timer.Start();
            }
        }

        public static void Pause() => timer.Stop();

        internal static void OnTick(object sender, EventArgs e) => Tick?.Invoke();

        internal static void End()
        {
            timer.Stop();
            Tick = null;
        }
    }

    public static class Math
    {
        static readonly Random random = new Random();

        /// <summary>A whole number from 1 to maxNumber.</summary>
        public static Primitive GetRandomNumber(Primitive maxNumber) => random.Next(1, (int)maxNumber.Number + 1);
    }

    public static class TextWindow
    {
        /// <summary>Waits for a key only where a text window was shown. Nothing here shows one, so it returns.</summary>
        public static void PauseIfVisible()
        {
        }
    }
}

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram()
        {
        }

        /// <summary>Keeps the program running until its window is closed; with no window shown it returns at once.</summary>
        public static void EndProgram()
        {
            if (GraphicsWindow.form == null)
            {
                return;
            }
            GraphicsWindow.Run();
            Timer.End();
        }
    }
}
