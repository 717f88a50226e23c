/*
 * Publishes the installed web application to IIS for the Install action. It shows the progress
 * view and reuses or creates the application pool. It creates a site on the UI release folder,
 * with the API release folder mounted beneath it as an application, grants the IIS accounts file
 * rights on the installation path, and sets index.html as the default document. RunAsync pairs the
 * worker with a fixed delay so the progress view stays up for a minimum time. RevertAsync removes
 * the site and pool by their configured names and leaves granted file rights in place.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using Microsoft.Web.Administration;
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
    class PublishAppTask : BaseTask
    {
        public MainFormService MainFormService { get; }
        public ProgressControl ProgressControl { get; }
        public ServerPoolsManager ServerPoolsManager { get; }
        public ServerSitesManager ServerSitesManager { get; }
        public DownloadService DownloadService { get; }
        public ExeInstallService ExeInstallService { get; }

        public PublishAppTask(MainFormService mainFormService, ProgressControl progressControl, ServerPoolsManager serverPoolsManager, ServerSitesManager serverSitesManager, DownloadService downloadService, ExeInstallService exeInstallService)
        {
            MainFormService = mainFormService;
            ProgressControl = progressControl;
            ServerPoolsManager = serverPoolsManager;
            ServerSitesManager = serverSitesManager;
            DownloadService = downloadService;
            this.ExeInstallService = exeInstallService;
        }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            return new IInstallerTask.ActionType[] { IInstallerTask.ActionType.Install };
        }

        /// <summary>
        /// Removes the site before the pool it was assigned to; both names come from settings, so
        /// the revert targets whatever site and pool carry those names.
        /// </summary>
        override public Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            this.ServerSitesManager.TryRemove(Settings.Default.AppName);
            this.ServerPoolsManager.TryRemove(Settings.Default.ApplicationPoolName);
            return Task.CompletedTask;
        }

        override public async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // The worker is started before the delay so the real work and the minimum display time
            // overlap; if the worker faults, WhenAll rethrows only once both have finished.
            Task<InstallerTaskResult> worker = RunWorkerAsync();
            // wait for two so the pointer doesn't have been moving like crazy
            await Task.WhenAll(worker, Task.Delay(Settings.Default.BlinkingEffectDelay));
            return await worker;
        }

        private async Task<InstallerTaskResult> RunWorkerAsync()
        {
            MainFormService.SwitchControl(ProgressControl);

            // Both release folders sit under the same apps folder: one for the API build, one for
            // the UI build.
            var webDir = Path.Combine(PathInstallationTool.GetAppsFolderPath(), Settings.Default.ApiReleaseDir);
            var appDir = Path.Combine(PathInstallationTool.GetAppsFolderPath(), Settings.Default.UiReleaseDir);

            ProgressControl.ViewService.SetTitle("Publishing application...");
            ProgressControl.ViewService.ReportUnmeasurable();

            // An existing pool with the configured name is reused rather than created a second
            // time.
            ApplicationPool appPool = GetOrCreatePool();

            // The site's physical root is the UI folder, and it runs in the pool found or created
            // above.
            ServerSitesManager.Add(Settings.Default.AppName, appDir, Settings.Default.UiAppProtocol, Settings.Default.UiAppHost, Settings.Default.UiAppPort, appPool.Name);
            // The API folder is mounted beneath the site at the configured subdirectory, so both
            // are served on the UI's protocol, host and port.
            ServerSitesManager.AddVirtualDirectoryApplication(Settings.Default.AppName, Settings.Default.ApiAppSubdirectory, webDir);

            ProgressControl.ViewService.SetTitle("Granting Microsoft IIS (web server) access...");
            ProgressControl.ViewService.ReportUnmeasurable();
            // Rights are granted on the whole installation path, not only on the two release
            // folders.
            AllowAccess(Settings.Default.InstallationPath);

            try
            {
                // If setting the default document raises a COM error, the URL Rewrite Module is
                // reinstalled and the call is retried once; a second COM error is not caught and
                // propagates out of RunAsync.
                ServerSitesManager.SetRootDocument(Settings.Default.AppName, "index.html");
            }
            catch (COMException)
            {
                var result = await InstallUrlRewriteModuleTask.ReinstallURLRewriteModuleAsync(ProgressControl, DownloadService, ExeInstallService);
                // Any nonzero result from the reinstall counts as failure.
                if (result != 0)
                    throw new Exception("The installer could not reinstall the URL Rewrite Module. Please reinstall it manually and retry.");

                ServerSitesManager.SetRootDocument(Settings.Default.AppName, "index.html");
            }

            return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
        }

        void AllowAccess(string dir)
        {
            // IIS's users and NTFS rights exist only on Windows; on the stand-in host (Mono) there is nothing to grant.
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            // Anonymous requests (IUSR) only read the served files; the worker processes (IIS_IUSRS) also write
            // the API's Logs folder and its appsettings.json (repository connection).
            AllowAccessFor("IUSR", FileSystemRights.ReadAndExecute, dir);
            AllowAccessFor("IIS_IUSRS", FileSystemRights.Modify, dir);
        }

        /// <summary>
        /// Grants the rights in two rules so they cover both the directory and everything under it.
        /// The first rule has no inheritance, so it applies to the directory itself, and it uses
        /// Set, which replaces the user's existing allow rules. The second rule is inherit-only
        /// with container and object inheritance, so it reaches subfolders and files but not the
        /// directory. Both changes are made on an in-memory copy and written only by
        /// SetAccessControl, so a failure in either step throws before anything is written.
        /// </summary>
        static void AllowAccessFor(string user, FileSystemRights rights, string dir)
        {
            var rule = new FileSystemAccessRule(user, rights, InheritanceFlags.None, PropagationFlags.NoPropagateInherit, AccessControlType.Allow);

            var info = new DirectoryInfo(dir);
            var ac = info.GetAccessControl(AccessControlSections.Access);

            bool added;
            ac.ModifyAccessRule(AccessControlModification.Set, rule, out added);
            if (!added)
            {
                var ex = new Exception($"Cannot grant permissions for '{user}' user to '{dir}' directory.");
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name, "Security set");
                throw ex;
            }

            rule = new FileSystemAccessRule(user, rights, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.InheritOnly, AccessControlType.Allow);
            ac.ModifyAccessRule(AccessControlModification.Add, rule, out added);
            if (!added)
            {
                var ex = new Exception($"Cannot grant permissions for '{user}' user to '{dir}' directory.");
                LoggerTool.LogException(ex, MethodBase.GetCurrentMethod().Name, "Security add");
                throw ex;
            }
            // Writes both rules to the directory in a single call.
            info.SetAccessControl(ac);
        }

        private ApplicationPool GetOrCreatePool()
        {
            return ServerPoolsManager.Has(Settings.Default.ApplicationPoolName) ?
                ServerPoolsManager.Get(Settings.Default.ApplicationPoolName) : ServerPoolsManager.Add(Settings.Default.ApplicationPoolName);
        }
    }
}
