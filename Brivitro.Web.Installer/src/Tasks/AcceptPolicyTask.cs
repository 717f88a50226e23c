/*
 * Shows the privacy policy screen and holds the installer at this step until the view reports a
 * result. RunAsync subscribes to the view's Accepted event, switches the main form to the policy
 * control, loads the policy HTML from resources and then waits on an auto-reset event.
 * PolicyAccepted stores the reported status and signals that event, which lets RunAsync return.
 * RevertAsync clears the stored status and swaps in a fresh event, so a later run waits for a new
 * answer.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Policy;
using Microsoft.VisualStudio.Threading;
using System;
using System.Threading.Tasks;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Tasks;

internal class AcceptPolicyTask : BaseTask
{
    /// <summary>
    /// Starts unsignaled and is set only by PolicyAccepted; RevertAsync replaces it rather than
    /// resetting it.
    /// </summary>
    private AsyncAutoResetEvent canContinue;

    public override Installer.Cancellable IsCancellable => Installer.Cancellable.WithReverting;
    private PolicyControl PolicyControl { get; }
    public MainFormService MainFormService { get; }

    public AcceptPolicyTask(PolicyControl policyControl, MainFormService mainFormService)
    {
        canContinue = new AsyncAutoResetEvent(false);
        PolicyControl = policyControl;
        MainFormService = mainFormService;
    }

    public override ActionType[] RunOnlyWhenActionIn()
    {
        return [ActionType.Install];
    }

    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        this.statusCode = null;
        this.canContinue = new AsyncAutoResetEvent(false);
        return Task.CompletedTask;
    }

    /// <summary>
    /// Stays null until the view reports; a null value at return time becomes Fail.
    /// </summary>
    private InstallerTaskResult.StatusCode? statusCode;

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        // Subscribed before the control is shown so that an answer raised during or right after
        // the switch still reaches the handler.
        PolicyControl.ViewService.Accepted += PolicyAccepted;

        MainFormService.SwitchControl(PolicyControl);

        var html = Properties.Resources.BrivitroPrivacyPolicy;
        PolicyControl.ViewService.SetPolicy(html);

        PolicyControl.FocusAfterNavigation();
        await canContinue.WaitAsync();
        // If the event was signaled without a status, the task reports Fail rather than success.
        return InstallerTaskResult.Get(statusCode ?? InstallerTaskResult.StatusCode.Fail);
    }

    private void PolicyAccepted(object sender, InstallerTaskResult.StatusCode e)
    {
        this.statusCode = e;
        // Unsubscribes itself so that a second Accepted from the same view cannot overwrite the
        // status or signal twice.
        PolicyControl.ViewService.Accepted -= PolicyAccepted;
        this.canContinue.Set();
    }
}
