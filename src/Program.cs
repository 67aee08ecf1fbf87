/*
 * Starts the Windows Forms application on an STA thread and runs the main form, handing it the
 * command-line arguments.
 */
using System;
using System.Windows.Forms;

namespace VoicePackageUninstaller
{
    static class Program
    {
        /// <summary>
        /// Punkt wejścia głównego dla aplikacji.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1(args));
        }
    }
}
