/*
 * Lets the user edit the API URL used by the UI configuration and turns the view's reported
 * outcome into the task result. RunAsync makes sure exactly one ChangingResult handler is
 * attached, loads the current value into the control, shows it and waits on an auto-reset event.
 * The handler stores the reported status and signals; a missing status becomes Fail. RevertAsync
 * clears the status and replaces the event for a fresh attempt.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.ChangeApiUrlInUIConfig;
using Microsoft.VisualStudio.Threading;
using System;
using System.Threading.Tasks;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Tasks;

internal class ChangeApiUrlInUIConfigTask : BaseTask
{
    private AsyncAutoResetEvent canContinue;

    public MainFormService MainFormService { get; }
    public ChangeApiUrlInUIConfigControl ChangeControl { get; }

    public override Installer.Cancellable IsCancellable => Installer.Cancellable.WithoutReverting;

    public ChangeApiUrlInUIConfigTask(MainFormService mainFormService, ChangeApiUrlInUIConfigControl changeControl)
    {
        this.canContinue = new AsyncAutoResetEvent(false);
        this.MainFormService = mainFormService;
        this.ChangeControl = changeControl;
    }

    public override ActionType[] RunOnlyWhenActionIn()
    {
        return [ActionType.ChangeApiUrlInUIConfig];
    }

    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        // Clearing the status means a later run cannot reuse a previous outcome if it is signaled
        // without one.
        this.statusCode = null;
        this.canContinue = new AsyncAutoResetEvent(false);
        return Task.CompletedTask;
    }

    private InstallerTaskResult.StatusCode? statusCode;

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        // The handler stays subscribed after it fires, so any earlier subscription is removed
        // first to keep a single one on the same view service.
        this.ChangeControl.ViewService.ChangingResult -= ViewService_ChangingResult;
        this.ChangeControl.ViewService.ChangingResult += ViewService_ChangingResult;
        // Loaded before SwitchControl so the control shows the stored value as soon as it appears.
        this.ChangeControl.LoadCurrentValue();
        MainFormService.SwitchControl(ChangeControl);

        await canContinue.WaitAsync();
        // With no status reported, the result is Fail.
        return InstallerTaskResult.Get(statusCode ?? InstallerTaskResult.StatusCode.Fail);
    }

    private void ViewService_ChangingResult(object sender, InstallerTaskResult.StatusCode e)
    {
        // Every ChangingResult raised overwrites the status and signals again, because the handler
        // is not removed here.
        this.statusCode = e;
        this.canContinue.Set();
    }
}
