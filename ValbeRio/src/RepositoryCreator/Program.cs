/*
 * Starts the repository creator as a Windows Forms app and routes any unhandled exception to a
 * single error dialog. It registers the handlers, sets up styling and error reporting, and then
 * opens one of two top-level forms, chosen by the command line.
 */
using System;
using System.Windows.Forms;
using Brivitro.CustomMessageBox;
using Brivitro.LicenseHelperLibrary;
using Brivitro.RepositoryCreator.Forms;
using Brivitro.RepositoryCreator.Helpers;

namespace RepositoryCreator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.ThreadException += delegate(object sender, System.Threading.ThreadExceptionEventArgs e)
            {
                CustomMessageBoxForm.ShowException(e.Exception, "An unexpected error occurred.", "Error");
            };
            // Catches exceptions from non-UI threads, which ThreadException never sees; the
            // process still ends after this handler returns.
            AppDomain.CurrentDomain.UnhandledException += delegate(object sender, UnhandledExceptionEventArgs e)
            {
                CustomMessageBoxForm.ShowException((Exception)e.ExceptionObject, "An unexpected error occurred.",
                                                   "Error");
            };

            Application.EnableVisualStyles();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = "Office 2013";
            // Like the exception mode below, this must run before any window exists.
            Application.SetCompatibleTextRenderingDefault(false);
            CustomMessageBoxForm.InitializeErrorReporting(Links.CrashReports, "YOUR_ERROR_REPORTING_APP_ID", "Brivitro",
                                                           ProgramVersion.VersionWithBuild, "Repository Creator");
            // With CatchException, UI-thread exceptions go to Application.ThreadException instead of
            // ending the wizard. This must be set before any form is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                
            try
            {
                // Only a single argument exactly equal to "/chooseaction" (ordinal,
                // case-sensitive) selects ChooseActionForm; no arguments or any other set of
                // arguments opens MainForm.
                if (args.Length == 1 && args[0].Equals(@"/chooseaction"))
                {

                    Application.Run(new ChooseActionForm());
                }
                else
                {
                    Application.Run(new MainForm()); 
                }
            }
            catch (Exception ex)
            {
                // This catches only exceptions that escape Application.Run on the main thread
                // itself.
                CustomMessageBoxForm.ShowException(ex, "An unexpected error occurred.", "Error");
            }
        }
    }
}
