using System;
using System.Windows.Forms;

namespace F_Tool__DE
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [global::System.STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // Must be called before any window is created, so it comes before Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
} // F_Tool__DE
