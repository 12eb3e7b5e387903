using System;
using System.Windows.Forms;

namespace ST5540BackUpApp
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the Main form on this thread until it closes.
            Application.Run(new Main());
        }
    }
}
