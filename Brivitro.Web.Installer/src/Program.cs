/*
 * Entry point. It sets up DevExpress skins and Windows Forms rendering, builds the Ninject kernel
 * from InstallerModule, and configures a Serilog logger that writes to the console and to a file
 * under the user's application data folder. It then runs the main form resolved from the kernel.
 */
using DevExpress.Skins;
using DevExpress.UserSkins;
using Brivitro.Web.Installer.Views.Main;
using Ninject;
using Serilog;
using Serilog.Events;
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils.Paint;
using DevExpress.XtraEditors;

namespace Brivitro.Web.Installer
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            BonusSkins.Register();
            Application.EnableVisualStyles();
            Application.SetHighDpiMode(HighDpiMode.SystemAware);
            Application.SetCompatibleTextRenderingDefault(false);           

            var kernel = new StandardKernel(new InstallerModule());

            WindowsFormsSettings.FocusRectStyle = DXDashStyle.None;
            var appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            // The global Information minimum overrides the sinks' Verbose levels, so Debug and
            // Verbose events reach neither sink.
            Log.Logger = new LoggerConfiguration()
                .WriteTo.Console(LogEventLevel.Verbose)
                .WriteTo.File(Path.GetFullPath(appData) + "/BrivitroInstallerLogs/log.txt", LogEventLevel.Verbose,
                    "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}")
                .MinimumLevel.Information()
                .CreateLogger();

            Application.Run(kernel.Get<MainForm>());
        }
    }
}
