/*
 * Starts the application with visual styles and default text rendering, and runs the message loop
 * until MainForm closes.
 */
using System;
using System.Windows.Forms;

namespace BraviRex
{
    static class Program
    {
        /// <summary>
        /// Точка входа приложения
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
