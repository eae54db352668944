using System;

internal static class Program
{
    /// <summary>
    /// Windows Forms needs a single-threaded apartment for the window's thread.
    /// </summary>
    [STAThread]
    static void Main()
    {
        _SmallBasicProgram._Main();
    }
}
