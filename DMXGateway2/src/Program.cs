/*
 * Starts the Windows Forms application and passes the command-line arguments to the main window,
 * whose message loop runs until that window closes.
 */
using System;
using System.Windows.Forms;

namespace DMXGateway2
{
    static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        static void Main(string[] _args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain(_args));
        }
    }
}
