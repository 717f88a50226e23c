using System;
using System.Windows.Forms;
using AdministratorPanel.Helpers;
using CustomMessageBox;

namespace AdministratorPanel
{
    static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Handles exceptions raised on the Windows Forms UI thread and shows them in the
            // shared error dialog.
            Application.ThreadException += (sender, e) =>
            {
                CustomMessageBoxForm.ShowException(e.Exception, "An unexpected error occurred.", "Error");
            };
            // Handles exceptions from any thread that nothing else caught. The process still
            // terminates after this handler returns.
            AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
            {
                CustomMessageBoxForm.ShowException((Exception)e.ExceptionObject, "An unexpected error occurred.", "Error");
            };

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CustomMessageBoxForm.InitializeErrorReporting(
                "https://crashreports.example", 
                "YOUR_ERROR_REPORTING_APP_ID", 
                "Brivitro", 
                ProgramVersion.BetaVersionWithBuild, 
                "Administration Console");
            // With CatchException mode, UI-thread exceptions go to the ThreadException handler
            // instead of terminating the application. This must run before any form is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.Run(new LoginForm());
        }
    }
}
