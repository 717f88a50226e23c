/*
 * Writes two UI configuration values during a fresh install while a progress screen is shown.
 * RunAsync starts RunWorkerAsync, which switches to the progress control and calls
 * ConfigFilesManager.SetUiConfig for the API URL and for crash-reporting consent. It then waits on
 * both that work and a delay from settings before returning the worker's result. RevertAsync
 * leaves the written values in place.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;

namespace Brivitro.Web.Installer.Tasks;

using Settings = Brivitro.Web.Installer.Properties.Settings;

class ConfigureUiAppTask : BaseTask
{
    public MainFormService MainFormService { get; }
    public ProgressControl ProgressControl { get; }
    public override Installer.Cancellable IsCancellable { get; } = Installer.Cancellable.WithoutReverting;

    public ConfigureUiAppTask(MainFormService mainFormService, ProgressControl progressControl)
    {
        this.MainFormService = mainFormService;
        this.ProgressControl = progressControl;
    }

    public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
    {
        return [
            IInstallerTask.ActionType.Install
        ];
    }

    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        return Task.CompletedTask;
    }

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        // Configuring UI takes a few milliseconds, thus purposely defaulted to 0. 
        // In order to blink the user with tiny status/operation, there is artific-
        // tal delay of whole operation to decrease flickering effect and better 
        // user experience.

        Task<InstallerTaskResult> worker = RunWorkerAsync();
        // RunWorkerAsync runs to completion synchronously before Task.Delay is created, so the
        // progress screen stays up for at least the configured delay after the values are written;
        // with a delay of 0 the method returns at once.
        await Task.WhenAll(worker, Task.Delay(Settings.Default.BlinkingEffectDelay));

        return await worker;
    }

    private Task<InstallerTaskResult> RunWorkerAsync()
    {
        MainFormService.SwitchControl(ProgressControl);
        ProgressControl.ViewService.SetTitle("Configuring UI...");
        ProgressControl.ViewService.ReportUnmeasurable();

        ConfigFilesManager.SetUiConfig("apiUrl", GetApiUrl());
        // Consent is written as the string yes or no, not as a boolean.
        ConfigFilesManager.SetUiConfig("backgroundCrashReporting", Settings.Default.SendCrashReportsConsent ? "yes" : "no");

        return Task.FromResult(InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success));
    }

    private static string GetApiUrl()
    {
        // Example: an ApiAppSubdirectory of api gives /api/, a path rooted at the site root.
        return "/" + Settings.Default.ApiAppSubdirectory + "/";
    }
}
