/*
 * Shows a summary screen after the API URL in the UI configuration has been changed and waits
 * until the user closes it. RunAsync hooks the view's Closed event, refreshes the label, switches
 * the main form to the control and waits on an auto-reset event. OnClosed detaches itself and
 * signals, and the task always reports Success. RevertAsync only replaces the event so a new run
 * waits again.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.ChangeApiUrlInUIConfigSummary;
using Microsoft.VisualStudio.Threading;
using System;
using System.Threading.Tasks;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Tasks;

internal class ChangeApiUrlInUIConfigSummaryTask : BaseTask
{
    private AsyncAutoResetEvent canContinue;

    /// <summary>
    /// The task can be cancelled, but no revert work is tied to it.
    /// </summary>
    public override Installer.Cancellable IsCancellable => Installer.Cancellable.WithoutReverting;
    public MainFormService MainFormService { get; }
    public ChangeApiUrlInUIConfigSummaryControl SummaryControl { get; }

    public ChangeApiUrlInUIConfigSummaryTask(MainFormService mainFormService, ChangeApiUrlInUIConfigSummaryControl summaryControl)
    {
        this.MainFormService = mainFormService;
        this.SummaryControl = summaryControl;
        canContinue = new AsyncAutoResetEvent(false);
    }

    public override ActionType[] RunOnlyWhenActionIn()
    {
        return [ActionType.ChangeApiUrlInUIConfig];
    }

    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        canContinue = new AsyncAutoResetEvent(false);
        return Task.CompletedTask;
    }

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        SummaryControl.ViewService.Closed += OnClosed;

        // The label is refreshed before the control is shown, so the summary reflects current
        // values and not those from an earlier run.
        SummaryControl.RefreshLabel();
        MainFormService.SwitchControl(SummaryControl);

        await canContinue.WaitAsync();
        // Closing is the only way out, so the result never carries a failure status.
        return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
    }

    private void OnClosed(object sender, EventArgs e)
    {
        // Detaching first keeps a later Closed from signaling a wait that belongs to a future run.
        SummaryControl.ViewService.Closed -= OnClosed;
        this.canContinue.Set();
    }
}
