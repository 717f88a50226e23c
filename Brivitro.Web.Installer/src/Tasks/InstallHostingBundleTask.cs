/*
 * Installs or repairs the .NET Core Hosting Bundle during an online install or upgrade. It first
 * checks three things: the core module on disk, its registration in IIS (through a DISM online
 * session and a ServerManager), and the runtime. If all three report installed, the task returns
 * Skip. If the module and runtime are present but IIS lacks the module, the task repairs rather
 * than installs, and it needs a direct link for the exact installed version. The installer is then
 * downloaded and run, its file is deleted, and exit code 0 maps to Success. The DISM session is
 * closed in the finally block on every path.
 */
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using DevExpress.XtraEditors;
using Microsoft.Dism;
using Microsoft.VisualStudio.Threading;
using Microsoft.Web.Administration;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Tasks
{
    internal class InstallHostingBundleTask : BaseTask, IInstallFeatureTask
    {
        public ProgressControl ProgressControl { get; }
        public MainFormService MainFormService { get; }
        public DownloadService DownloadService { get; }
        public ExeInstallService ExeInstallService { get; }

        public InstallHostingBundleTask(ProgressControl progressControl, MainFormService mainFormService,
            DownloadService downloadService, ExeInstallService exeInstallService)
        {
            ProgressControl = progressControl;
            MainFormService = mainFormService;
            DownloadService = downloadService;
            ExeInstallService = exeInstallService;
        }

        /// <summary>
        /// The task takes part only in online install and upgrade actions.
        /// </summary>
        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            return new[] { IInstallerTask.ActionType.OnlineInstall, IInstallerTask.ActionType.OnlineUpgrade };
        }

        /// <summary>
        /// Nothing is undone on revert; an installed or repaired bundle stays in place.
        /// </summary>
        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            return Task.CompletedTask;
        }

        public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // The session is declared outside the try so the finally block can close it. It is
            // still null if an exception is thrown before OpenOnlineSession returns.
            DismSession session = null;
            try
            {
                // INITIALIZE
                MainFormService.SwitchControl(ProgressControl);
                // DISM has to be initialized before an online session can be opened, and the IIS
                // check below needs that session.
                DismApi.Initialize(DismLogLevel.LogErrors);
                session = DismApi.OpenOnlineSession();

                /// VERIFY IF INSTALLATION IS NECESSARY
                ProgressControl.ViewService.SetTitle("Verifying .NET Core Hosting Bundle...");
                ProgressControl.ViewService.ReportUnmeasurable();

                bool? isModuleInstalled = await NETFeatures.IsCoreModuleInstalledAsync();
#pragma warning disable CA1416
                // Each check yields a nullable bool. Every test below uses "== true" or "==
                // false", so a null answer satisfies neither branch.
                bool? isModuleInstalledOnIIS = IISFeatures.IsCoreModuleInstalledInIIS(new ServerManager(), session);
#pragma warning restore CA1416
                bool? isRuntimeInstalled = await NETFeatures.IsCoreRuntimeInstalledAsync();

                // The task skips only when all three checks return exactly true. A single null or
                // false leads on to the install or repair path.
                if (isModuleInstalled == true && isModuleInstalledOnIIS == true && isRuntimeInstalled == true)
                {
                    // FEATURE IS INSTALLED
                    return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Skip);
                }

                int exitCode = -1;
                // Repair case: module true, runtime true, IIS false gives a repair. If IIS returns
                // null, repairRequired is false and a normal install follows.
                bool repairRequired = isModuleInstalled == true && isRuntimeInstalled == true && isModuleInstalledOnIIS == false;
                if (repairRequired)
                {
                    var verificationData = await NETFeatures.IsExactHostingBundleVersionInstalledAsync();
                    // With no detected version, the repair still goes ahead, using whatever link
                    // GetProperHostingBundleLinkAsync returns below.
                    if (verificationData.version is not null)
                    {
                        string link = await NETFeatures.GetDirectHostingBundleDownloadURLAsync(verificationData.version);
                        // The link is used only if it is non-blank and ends in ".exe"
                        // (case-insensitive). It is inserted at index 0, ahead of the existing
                        // entries.
                        if (!string.IsNullOrWhiteSpace(link) && link.EndsWith(".exe", StringComparison.OrdinalIgnoreCase))
                        {
                            NETFeatures.HostingBundleDownloadUrls.Insert(0, link);
                        }
                        else
                        {
                            // This branch is inside the non-null version check, so the message
                            // always carries the version in parentheses followed by a space.
                            string additionalMessage = verificationData.version is null ? String.Empty : $"({verificationData.version}) ";
                            string message = "The installer cannot reinstall the .NET Core 8.0 Hosting Bundle automatically.<br>" +
                                "You need to manually reinstall it by downloading the currently installed version " + additionalMessage +
                                "<br>from <href=https://dotnet.microsoft.com/en-us/download/dotnet/8.0>Microsoft's website</href> and using the <i>Repair</i> option (if it is not present, uninstall<br>" +
                                "and install the Hosting Bundle).";
                            // AllowHtmlText is a global setting. It is switched on only around
                            // this Show so the <br>, <i> and link markup render, and then the
                            // previous value is restored.
                            bool allowHTMLFlag = XtraMessageBox.AllowHtmlText;
                            XtraMessageBox.AllowHtmlText = true;
                            XtraMessageBox.Show(message, ".NET Core Hosting Bundle", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            XtraMessageBox.AllowHtmlText = allowHTMLFlag;
                            return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.FeatureInstallationFailed);
                        }
                    }
                }

                // GET URL
                string url = await NETFeatures.GetProperHostingBundleLinkAsync(isRuntimeInstalled);

                // DOWNLOAD
                ProgressControl.ViewService.SetTitle("Downloading .NET Core Hosting Bundle...");
                // The single URL is wrapped in a collection. The progress handler is attached
                // before DownloadAsync starts so byte counts reach the progress view.
                DownloadService.AddUrls([url]);
                DownloadService.ProgressChanged += OnProgressChanged;
                string exePath = await DownloadService.DownloadAsync();

                // INSTALL
                if (repairRequired)
                {
                    ProgressControl.ViewService.SetTitle("Repairing .NET Core Hosting Bundle...");
                    ProgressControl.ViewService.ReportUnmeasurable();
                    // Both the repair and install calls return the installer's exit code, which
                    // decides the result below.
                    exitCode = await ExeInstallService.RepairInNewThreadAsync(exePath);
                }
                else
                {
                    ProgressControl.ViewService.SetTitle("Installing .NET Core Hosting Bundle...");
                    ProgressControl.ViewService.ReportUnmeasurable();
                    exitCode = await ExeInstallService.InstallInNewThreadAsync(exePath);
                }

                // Deleting the downloaded installer is best effort; a failure is ignored so it
                // cannot change the task's result.
                try
                {
                    File.Delete(exePath);
                }
                catch { }

                // Detaching the handler stops this task from reacting to progress events the
                // DownloadService raises after this point.
                DownloadService.ProgressChanged -= OnProgressChanged;

                // COMPLETED INSTALLATION
                if (exitCode == 0)
                {
                    return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
                }
                else
                {
                    // A non-zero exit code is logged before the task reports
                    // FeatureInstallationFailed.
                    LoggerTool.LogExitCode(exitCode, MethodBase.GetCurrentMethod().Name);
                    return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.FeatureInstallationFailed);
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown after the try begins ends up here. That includes DISM, the
                // checks, the download and the installer run. It is logged, shown to the user and
                // reported as FeatureInstallationFailed.
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name);
                // ShowInstallationFailMessage is called through an IInstallFeatureTask-typed
                // reference to this task.
                IInstallFeatureTask featureTask = this;
                featureTask.ShowInstallationFailMessage(ex);
                return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.FeatureInstallationFailed);
            }
            finally
            {
                try
                {
                    // Errors while closing the session are swallowed so they cannot replace the
                    // result already returned.
                    DismApi.CloseSession(session);
                }
                catch { }
            }
        }

        private void OnProgressChanged(object sender, DownloadProgress e)
        {
            // The byte counts are converted to megabytes. For example, 52428800 bytes gives 50.0
            // MB. The "#.0" format drops a leading zero, so 0.5 MB shows as ".5 MB".
            double bytesReceivedMB = (double)e.BytesReceived / 1024d / 1024d;
            double totalReceivedMB = (double)e.TotalBytesToReceive / 1024d / 1024d;
            ProgressControl.ViewService.Report(e.Percentage, $"{bytesReceivedMB:#.0} MB / {totalReceivedMB:#.0} MB");
        }
    }
}
