/*
 * During an upgrade, zips the installed apps folder into a timestamped archive under the
 * installation path while a progress screen is shown. RunAsync pairs the synchronous worker with a
 * settings-driven delay and returns the worker's result. That result's Model carries the archive
 * path. RevertAsync does nothing, so a created archive stays on disk.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks;

using Settings = Brivitro.Web.Installer.Properties.Settings;

class CreateBackupTask : BaseTask
{
    public MainFormService MainFormService { get; }
    public ProgressControl ProgressControl { get; }

    public CreateBackupTask(MainFormService mainFormService, ProgressControl progressControl)
    {
        this.MainFormService = mainFormService;
        this.ProgressControl = progressControl;
    }

    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        return Task.CompletedTask;
    }

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        // Copying files usually takes a few ms, thus purposely defaulted to 0. 
        // In order to blink the user with tiny status/operation, there is artific-
        // tal delay of whole operation to decrease flickering effect and better 
        // user experience.

        Task<InstallerTaskResult> worker = RunWorkerAsync();
        // The worker has already finished when the delay starts, so the total time is the copy
        // time plus BlinkingEffectDelay.
        await Task.WhenAll(worker, Task.Delay(Settings.Default.BlinkingEffectDelay));

        return await worker;
    }

    private Task<InstallerTaskResult> RunWorkerAsync()
    {
        MainFormService.SwitchControl(ProgressControl);
        ProgressControl.ViewService.SetTitle("Creating backup...");
        ProgressControl.ViewService.ReportUnmeasurable();

        // The backup folder sits inside the installation folder; for example, an AutoBackupDir of
        // backup gives a backup subfolder there.
        var backupDir = Path.Combine(Settings.Default.InstallationPath,
            Settings.Default.AutoBackupDir);

        // Create the backup directory if it doesn't exist
        if (!Directory.Exists(backupDir))
        {
            Directory.CreateDirectory(backupDir);
        }

        var appsDir = PathInstallationTool.GetAppsFolderPath();
        // The name uses local time to the second in yyyyMMdd-HHmmss form, so runs in different
        // seconds get distinct archives.
        var backupPath = Path.Combine(backupDir, $"Brivitro-Web-backup-{DateTime.Now:yyyyMMdd-HHmmss}.zip");

        ConfigFilesManager.SaveInstallerSettings();
        ZipFile.CreateFromDirectory(appsDir, backupPath);

        return Task.FromResult(InstallerTaskResult.Get<Model>(
            InstallerTaskResult.StatusCode.Success,
            new(backupPath)));
    }

    public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
    {
        return [
            IInstallerTask.ActionType.Upgrade];
    }

    public class Model : IInstallerTaskResultModel
    {
        public Model(string backupPath)
        {
            BackupPath = backupPath;
        }

        /// <summary>
        /// Full path of the archive written by this run.
        /// </summary>
        public string BackupPath { get; }
    }
}
