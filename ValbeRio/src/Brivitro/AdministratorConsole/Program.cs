/*
 * Starts the administration console by installing global error handlers that show exceptions in a
 * custom message box, registering and applying a skin, configuring rendering and error reporting,
 * and running the login form as the main window.
 */
using System;
using DevExpress.Skins;
using DevExpress.UserSkins;
using ValbeRio.Tools.UI;
using Brivitro.AdministratorConsole.Forms;
using Brivitro.AdministratorConsole.Tools;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brivitro.AdministratorConsole.Controls.Renderers;
using Brivitro.AdministratorConsole.Tools.Exceptions;
using DevExpress.Utils.Frames;
using ValbeRio.Tools;
using Brivitro.CustomMessageBox;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Helpers;

namespace Brivitro.AdministratorConsole
{
    static class Program
    {

        [STAThread]
        static void Main()
        {
            Application.ThreadException += new ThreadExceptionEventHandler((sender, e) =>
                CustomMessageBoxForm.ShowException(e.Exception, "An unexpected error occurred.", GeneralExceptionHandling.repositoryType));
            // Catches exceptions from other threads; the process may still end once this handler
            // returns.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler((sender, e) =>
                CustomMessageBoxForm.ShowException((Exception)e.ExceptionObject, "An unexpected error occurred.", GeneralExceptionHandling.repositoryType));
            var customAssemblyFile = typeof(Customized).Assembly;
            SkinManager.Default.RegisterAssembly(customAssemblyFile);
            LastConnectionInfo.LOGIN_INFO = new ConfigurationFileHelperLibrary.LoginInfo(false);
            SkinsManager.SetSkin();
            // When the skin keeps the default title bar, form skinning is turned off, so windows
            // use the system title bar.
            if (SkinsManager.CurrentSkin.UseDefaultTitleBar)
            {
                WindowsFormsSettings.DisableFormSkins();
            }

            WindowsFormsSettings.ForceDirectXPaint();

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            CustomMessageBoxForm.InitializeErrorReporting(Links.CrashReports, "YOUR_ERROR_REPORTING_APP_ID", "Brivitro", ProgramVersion.VersionWithBuild, "Administration Console");
            // Must be set before the first form is created.
            Application.SetUnhandledExceptionMode(System.Windows.Forms.UnhandledExceptionMode.CatchException);
            // The message loop ends when the login form closes, so the application's lifetime
            // follows that form.
            Application.Run(new LoginForm());
        }
    }
}
