/*
 * Asks whether crash reports may be sent and keeps the answer in the persisted application
 * settings. RunAsync hooks both view events, shows the consent control and waits on an auto-reset
 * event. Whichever handler fires first writes the choice, saves the settings, detaches both
 * handlers and signals the event. The task reports Success either way, so skipping never blocks
 * the installer; the answer is read from the settings, not from the task result.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Views.CrashReportsConsent;
using Brivitro.Web.Installer.Views.Main;
using Microsoft.VisualStudio.Threading;
using System;
using System.Threading.Tasks;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Tasks;

internal class AskCrashReportsConsentTask : BaseTask
{
    private AsyncAutoResetEvent canContinue;

    public override Installer.Cancellable IsCancellable => Installer.Cancellable.WithReverting;

    private CrashReportsConsentControl CrashReportsConsentControl { get; }
    public MainFormService MainFormService { get; }

    public AskCrashReportsConsentTask(CrashReportsConsentControl crashReportsConsentControl, MainFormService mainFormService)
    {
        canContinue = new AsyncAutoResetEvent(false);
        CrashReportsConsentControl = crashReportsConsentControl;
        MainFormService = mainFormService;
    }

    public override ActionType[] RunOnlyWhenActionIn()
    {
        return [ActionType.Install];
    }

    /// <summary>
    /// Only the wait is reset; the consent value already saved to the settings stays as it was.
    /// </summary>
    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        this.canContinue = new AsyncAutoResetEvent(false);
        return Task.CompletedTask;
    }

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        CrashReportsConsentControl.ViewService.ConsentGiven += ConsentGiven;
        CrashReportsConsentControl.ViewService.Skipped += Skipped;

        MainFormService.SwitchControl(CrashReportsConsentControl);
        // Runs after SwitchControl, so the control is already on the form when this is called.
        CrashReportsConsentControl.AfterNavigated();
        await canContinue.WaitAsync();
        // Both Skipped and ConsentGiven lead here, so the status is the same whichever the user
        // picked.
        return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
    }

    private void Skipped(object sender, EventArgs e)
    {
        // Save writes the choice at once, so it persists even if a later installer step fails.
        Properties.Settings.Default.SendCrashReportsConsent = false;
        Properties.Settings.Default.Save();
        // Both handlers are removed, not just this one, so a later ConsentGiven cannot flip the
        // saved false back to true.
        CrashReportsConsentControl.ViewService.ConsentGiven -= ConsentGiven;
        CrashReportsConsentControl.ViewService.Skipped -= Skipped;
        canContinue.Set();
    }

    private void ConsentGiven(object sender, EventArgs e)
    {
        Properties.Settings.Default.SendCrashReportsConsent = true;
        Properties.Settings.Default.Save();
        // Removing Skipped as well keeps the first answer final.
        CrashReportsConsentControl.ViewService.ConsentGiven -= ConsentGiven;
        CrashReportsConsentControl.ViewService.Skipped -= Skipped;
        canContinue.Set();
    }
}
