/*
 * Extracts the API and UI zip archives embedded as resources into their release folders under the
 * apps folder, replacing any earlier copy, then writes the portal version into the API folder.
 * RunAsync starts the worker, which runs synchronously and switches the main form to the progress
 * view. The result is returned no sooner than BlinkingEffectDelay. It runs on install and upgrade
 * and has nothing to revert.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using System;
using System.IO;
using System.IO.Compression;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks;

using Settings = Brivitro.Web.Installer.Properties.Settings;

class ExtractAppTask : BaseTask
{
    public MainFormService MainFormService { get; }
    public ProgressControl ProgressControl { get; }

    public ExtractAppTask(MainFormService mainFormService, ProgressControl progressControl)
    {
        this.MainFormService = mainFormService;
        this.ProgressControl = progressControl;
    }

    public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
    {
        return [
            IInstallerTask.ActionType.Install,
            IInstallerTask.ActionType.Upgrade];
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
        // Both tasks must finish, so a fast extraction still keeps the progress title visible for
        // the configured delay.
        await Task.WhenAll(worker, Task.Delay(Settings.Default.BlinkingEffectDelay));

        return await worker;
    }

    private Task<InstallerTaskResult> RunWorkerAsync()
    {
        MainFormService.SwitchControl(ProgressControl);
        ProgressControl.ViewService.SetTitle("Copying application...");
        ProgressControl.ViewService.ReportUnmeasurable();

        // Only the API path is kept, because the version file goes there; the UI path is not
        // needed.
        string apiAppDirectory = ExtractApiArchive();
        ExtractUiArchive();

        // This must follow the extraction, since ExtractArchive deletes the whole target folder
        // and would remove an earlier version file.
        File.WriteAllText(Path.Combine(apiAppDirectory, "version"), Settings.Default.WebPortalVersion);

        return Task.FromResult(InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success));
    }

    private static string ExtractArchive(byte[] archive, string releaseDir)
    {
        var webPath = Path.Combine(PathInstallationTool.GetAppsFolderPath(), releaseDir);

        // Any previous release folder is deleted with all its contents, because ExtractToDirectory
        // throws if a file it would write already exists.
        if (Directory.Exists(webPath))
        {
            Directory.Delete(webPath, true);
        }

        // Disposing the archive also disposes the memory stream it reads from.
        using (ZipArchive zip = new(new MemoryStream(archive)))
        {
            zip.ExtractToDirectory(webPath);
        }

        return webPath;
    }

    private static string ExtractApiArchive()
    {
        return ExtractArchive(Resources.API, Settings.Default.ApiReleaseDir);
    }

    private static string ExtractUiArchive()
    {
        return ExtractArchive(Resources.UI, Settings.Default.UiReleaseDir);
    }
}
