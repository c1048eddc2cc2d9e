/*
 * Starts the Windows Forms app with the Main form. If an exception escapes that message loop, a
 * second loop opens an ErrorMessage form with the exception's message, source and stack trace.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace ST3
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
            try
            {
                Application.Run(new Main());
            }
            catch (Exception ex)
            {
                Application.Run(new ErrorMessage(ex.Message, ex.Source, ex.StackTrace));
            }
        }
    }
}
