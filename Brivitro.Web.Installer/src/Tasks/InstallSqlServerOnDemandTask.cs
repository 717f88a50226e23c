/*
 * Offers an optional SQL Server Express install during a fresh install, driving a wizard of
 * screens. Each screen's view raises an event, and a handler stores the outcome and sets an
 * AsyncAutoResetEvent that RunAsync is awaiting. The outer loop shows an install/skip choice, and
 * Skip ends the task. The user then goes through the licence screen and the details screen, where
 * Back can return to an earlier step. The installer is downloaded from the listed URLs and run
 * through SqlServerInstaller. Success carries a Model with the server name and the returned
 * password. A download or install failure shows an HTML message and restarts the loop at the
 * choice screen.
 */
using DevExpress.XtraEditors;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using Brivitro.Web.Installer.Views.SqlServerOnDemand;
using Brivitro.Web.Installer.Views.SqlServerInstallationDetails;
using Brivitro.Web.Installer.Tools;
using Microsoft.VisualStudio.Threading;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.Web.Installer.Views.Policy;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Views.CartoonProgress;
using static Brivitro.Web.Installer.Interfaces.DataModels.InstallerTaskResult;

namespace Brivitro.Web.Installer.Tasks
{
    internal class InstallSqlServerOnDemandTask : BaseTask
    {
        /// <summary>
        /// These hold the status each screen reported. They are reset to null before their screen
        /// is shown and are read only after the matching event is set.
        /// </summary>
        private StatusCode? eulaStatusCode;
        private StatusCode? detailsProvidedStatusCode;
        /// <summary>
        /// Each event is recreated before it is awaited. A Set raised while nobody waits leaves an
        /// AsyncAutoResetEvent signalled, so a fresh instance discards that leftover signal and the
        /// next wait cannot complete early.
        /// </summary>
        private AsyncAutoResetEvent actionChoosen;
        private AsyncAutoResetEvent detailsProvided;
        private AsyncAutoResetEvent eulaAccepted;
        /// <summary>
        /// This records which choice released actionChoosen. It is reset at the start of every
        /// outer pass.
        /// </summary>
        private bool skippedInstallation;

        public override Cancellable IsCancellable => Installer.Cancellable.WithReverting;

        public ProgressControl ProgressControl { get; }
        public CartoonProgressControl CartoonProgressControl { get; }
        public MainFormService MainFormService { get; }
        public SqlServerOnDemandControl SqlServerOnDemandControl { get; }
        public DownloadService DownloadService { get; }
        public ExeInstallService ExeInstallService { get; }
        public SqlServerInstaller SqlServerInstaller { get; }
        public SqlServerInstallationDetailsControl SqlServerInstallationDetailsControl { get; }
        public PolicyControl PolicyControl { get; }

        /// <summary>
        /// Both URLs are handed to DownloadService together. OnUrlChanged shows the host of
        /// whichever one it is currently using.
        /// </summary>
        private readonly string[] downloadUrls = {
            "https://download.microsoft.com/download/7/c/1/7c14e92e-bdcb-4f89-b7cf-93543e7112d1/SQLEXPRADV_x64_ENU.exe",
            "https://downloads.example/download/SQLEXPRADV_x64_ENU.exe"
        };

        public InstallSqlServerOnDemandTask(ProgressControl progressControl, CartoonProgressControl cartoonProgressControl,
            MainFormService mainFormService, SqlServerOnDemandControl sqlServerOnDemandControl,
            DownloadService downloadService, ExeInstallService exeInstallService, SqlServerInstaller sqlServerInstaller,
            SqlServerInstallationDetailsControl typeAdminPasswordControl, PolicyControl policyControl)
        {
            actionChoosen = new AsyncAutoResetEvent(false);
            detailsProvided = new AsyncAutoResetEvent(false);
            eulaAccepted = new AsyncAutoResetEvent(false);

            ProgressControl = progressControl;
            CartoonProgressControl = cartoonProgressControl;
            MainFormService = mainFormService;
            SqlServerOnDemandControl = sqlServerOnDemandControl;
            DownloadService = downloadService;
            ExeInstallService = exeInstallService;
            SqlServerInstaller = sqlServerInstaller;
            SqlServerInstallationDetailsControl = typeAdminPasswordControl;
            PolicyControl = policyControl;
        }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            // The task runs only for a fresh install, not for upgrades.
            return new[] { IInstallerTask.ActionType.Install };
        }

        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            return Task.CompletedTask;
        }

        public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            while (true)
            {
                actionChoosen = new AsyncAutoResetEvent(false);
                skippedInstallation = false;

                // SHOW INSTALL/SKIP OPTION
                SqlServerOnDemandControl.ViewService.Cancelled += OnCancelled;
                SqlServerOnDemandControl.ViewService.SkippedSqlServerInstallation += OnSkippedInstallation;
                SqlServerOnDemandControl.ViewService.RequestedSqlServerInstallation += OnRequestedInstallation;

                MainFormService.SwitchControl(SqlServerOnDemandControl);

                // Only Skip and Install set this event. Cancel does not set it; it calls
                // Application.Exit instead.
                await actionChoosen.WaitAsync();

                SqlServerOnDemandControl.ViewService.Cancelled -= OnCancelled;
                SqlServerOnDemandControl.ViewService.SkippedSqlServerInstallation -= OnSkippedInstallation;
                SqlServerOnDemandControl.ViewService.RequestedSqlServerInstallation -= OnRequestedInstallation;

                if (skippedInstallation)
                {
                    return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Skip);
                }

                // DISPLAY EULA AND PROVIDE TYPE AND ADMIN PASSWORD
                bool backToStart = false;
                // Trace: Back on the licence screen sets backToStart and returns to the choice
                // screen. Back on the details screen repeats this loop and shows the licence
                // again. Any other details status moves on to the download.
                do
                {
                    eulaAccepted = new AsyncAutoResetEvent(false);
                    eulaStatusCode = null;
                    MainFormService.SwitchControl(PolicyControl);
                    PolicyControl.ViewService.SetPolicy(Properties.Resources.LICENSE_EXPR);
                    PolicyControl.ViewService.Accepted += OnEulaAccepted;
                    // The policy control is focused once it is shown, after the licence text and
                    // the Accepted handler are in place.
                    PolicyControl.FocusAfterNavigation();

                    await eulaAccepted.WaitAsync();

                    PolicyControl.ViewService.Accepted -= OnEulaAccepted;

                    if (eulaStatusCode == StatusCode.Back)
                    {
                        backToStart = true;
                        break;
                    }

                    detailsProvided = new AsyncAutoResetEvent(false);
                    detailsProvidedStatusCode = null;
                    // The details controls are reloaded before the screen is shown again after a
                    // Back or a failed attempt.
                    SqlServerInstallationDetailsControl.ReloadControls();
                    MainFormService.SwitchControl(SqlServerInstallationDetailsControl);
                    SqlServerInstallationDetailsControl.ViewService.DetailsProvided += OnDetailsProvided;

                    await detailsProvided.WaitAsync();

                    SqlServerInstallationDetailsControl.ViewService.DetailsProvided -= OnDetailsProvided;
                }
                while (detailsProvidedStatusCode == StatusCode.Back);

                // The continue restarts the outer loop at the install/skip choice.
                if (backToStart)
                    continue;

                // DOWNLOAD
                string exePath;
                try
                {
                    XtraMessageBox.Show("Please do not close any windows that opens during installation.", "Notice", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    MainFormService.SwitchControl(ProgressControl);

                    ProgressControl.ViewService.SetTitle("Downloading MS SQL Server...");

                    DownloadService.AddUrls(downloadUrls);
                    DownloadService.ProgressChanged += OnProgressChanged;
                    DownloadService.UrlChanged += OnUrlChanged;

                    // DownloadAsync returns the local path of the downloaded installer, which the
                    // install step and the finally block use.
                    exePath = await DownloadService.DownloadAsync();
                }
                catch (Exception ex)
                {
                    // After a download failure the task logs the error, shows the message,
                    // detaches both download handlers and goes back to the choice screen. From
                    // there the user can pick the existing-instance option that the message names.
                    LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);

                    bool allowHTMLFlag = XtraMessageBox.AllowHtmlText;
                    XtraMessageBox.AllowHtmlText = true;
                    XtraMessageBox.Show($"Could not download the MS SQL Server.<br>" +
                        $"Please try installing it manually and then continue with the <br>" +
                        $"<i>I already have a MS SQL Server/Azure SQL instance</i> option.<br><br>" +
                        $"Details: {ex.Message}", "MS SQL Server download failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    XtraMessageBox.AllowHtmlText = allowHTMLFlag;
                    DownloadService.ProgressChanged -= OnProgressChanged;
                    DownloadService.UrlChanged -= OnUrlChanged;
                    continue;
                }

                // INSTALL
                try
                {
                    MainFormService.SwitchControl(CartoonProgressControl);
                    CartoonProgressControl.ViewService.SetTitle("Installing MS SQL Server (this may take some time)...");
                    CartoonProgressControl.ViewService.ReportUnmeasurable();

                    // InstallAsync receives the downloaded path plus the server name, password and
                    // installation path typed on the details screen. It returns the password that
                    // ends up in the result Model as DbUserPassword.
                    string dbUserPassword = await SqlServerInstaller.InstallAsync(exePath, SqlServerInstallationDetailsControl.ServerName, SqlServerInstallationDetailsControl.Password, SqlServerInstallationDetailsControl.InstallationPath);

                    return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success, new Model(SqlServerInstallationDetailsControl.ServerName, dbUserPassword));
                }
                catch (Exception ex)
                {
                    LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);

                    bool allowHTMLFlag = XtraMessageBox.AllowHtmlText;
                    XtraMessageBox.AllowHtmlText = true;
                    XtraMessageBox.Show("MS SQL Server installation has failed.<br>" +
                        "This error can occur if you have or previously had MS SQL Server installed on this machine.<br>" +
                        "Please try installing it manually and then run Brivitro Portal installer again with<br>" +
                        $"<i>I already have a MS SQL Server/Azure SQL instance</i> option.<br><br>" +
                        $"Details: {ex.Message}", "MS SQL Server installation failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    XtraMessageBox.AllowHtmlText = allowHTMLFlag;
                    // The continue restarts the wizard at the choice screen; the finally block
                    // below still runs first.
                    continue;
                }
                finally
                {
                    // The finally block deletes the installer whether InstallAsync succeeded or
                    // threw, before either the return or the continue takes effect.
                    File.Delete(exePath);
                }
            }
        }

        private void OnEulaAccepted(object sender, StatusCode e)
        {
            // The status is stored before Set is called, so it is already in place when RunAsync
            // resumes and tests it.
            eulaStatusCode = e;
            eulaAccepted.Set();
        }

        private void OnUrlChanged(object sender, Uri url)
        {
            // The title shows only the host of the URL the download has moved to.
            ProgressControl.ViewService.SetTitle("Downloading MS SQL Server (" + url.Host + ")...");
        }

        private void OnDetailsProvided(object sender, StatusCode e)
        {
            // The status is recorded before the event is set, for the same reason as in
            // OnEulaAccepted. RunAsync then checks it for Back.
            detailsProvidedStatusCode = e;
            detailsProvided.Set();
        }

        private void OnCancelled(object sender, EventArgs e)
        {
            // Cancel on the choice screen closes the application rather than returning a task
            // result.
            Application.Exit();
        }

        private void OnSkippedInstallation(object sender, EventArgs e)
        {
            skippedInstallation = true;
            actionChoosen.Set();
        }

        private void OnRequestedInstallation(object sender, EventArgs e)
        {
            skippedInstallation = false;
            actionChoosen.Set();
        }

        private void OnProgressChanged(object sender, DownloadProgress e)
        {
            // The same megabyte conversion as the hosting bundle task: 52428800 bytes shows as
            // 50.0 MB.
            double bytesReceivedMB = (double)e.BytesReceived / 1024d / 1024d;
            double totalReceivedMB = (double)e.TotalBytesToReceive / 1024d / 1024d;
            ProgressControl.ViewService.Report(e.Percentage, $"{bytesReceivedMB:#.0} MB / {totalReceivedMB:#.0} MB");
        }

        /// <summary>
        /// This is the result payload of a successful install: the chosen server name and the
        /// password returned by SqlServerInstaller.InstallAsync.
        /// </summary>
        public class Model : IInstallerTaskResultModel
        {
            public string DbUserPassword { get; }
            public string ServerName { get; }

            public Model(string serverName, string dbUserPassword)
            {
                ServerName = serverName;
                DbUserPassword = dbUserPassword;
            }
        }
    }
}
