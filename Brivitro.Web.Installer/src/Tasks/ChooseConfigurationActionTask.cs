/*
 * Shows a choice of configuration actions and returns the chosen one in the task result. RunAsync
 * hooks the view's ConfigurationAction event, shows the control and waits on an auto-reset event.
 * The event carries both an action and a status; the handler stores the status and SelectAction
 * keeps only the first action, detaching the handler and signaling the wait. RevertAsync clears
 * the selection, the status and the event so the choice can be made again.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.ChooseConfigurationAction;
using Microsoft.VisualStudio.Threading;
using System;
using System.Threading.Tasks;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Tasks;

internal class ChooseConfigurationActionTask : BaseTask
{
    private AsyncAutoResetEvent canContinue;

    public override Installer.Cancellable IsCancellable => Installer.Cancellable.WithoutReverting;
    public MainFormService MainFormService { get; }
    public ChooseConfigurationActionControl ChooseActionControl { get; }
    /// <summary>
    /// Null until the first choice is made; while it holds a value, SelectAction ignores further
    /// calls.
    /// </summary>
    public ActionType? SelectedAction { get; private set; }

    public ChooseConfigurationActionTask(MainFormService mainFormService, ChooseConfigurationActionControl chooseActionControl)
    {
        this.MainFormService = mainFormService;
        this.ChooseActionControl = chooseActionControl;
        canContinue = new AsyncAutoResetEvent(false);
    }

    public override ActionType[] RunOnlyWhenActionIn()
    {
        return [ActionType.Configure];
    }

    /// <summary>
    /// Filled from the second item of the view's tuple; stays null until the view raises the event.
    /// </summary>
    private InstallerTaskResult.StatusCode? statusCode;
    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        this.SelectedAction = null;
        this.statusCode = null;
        this.canContinue = new AsyncAutoResetEvent(false);
        return Task.CompletedTask;
    }

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        this.ChooseActionControl.ViewService.ConfigurationAction += ConfigurationAction;

        MainFormService.SwitchControl(ChooseActionControl);

        await canContinue.WaitAsync();
        // If no action was recorded, GetValueOrDefault puts the default ActionType value into the
        // Model instead of throwing; the status likewise falls back to Fail.
        return InstallerTaskResult.Get(statusCode ?? InstallerTaskResult.StatusCode.Fail, new Model(SelectedAction.GetValueOrDefault()));
    }

    private void ConfigurationAction(object sender, (ActionType, InstallerTaskResult.StatusCode) e)
    {
        // The status is stored before SelectAction's guard, so it is written even in a call that
        // the guard then ignores.
        this.statusCode = e.Item2;
        SelectAction(e.Item1);
    }

    /// <summary>
    /// First choice wins: once SelectedAction holds a value, a later call returns without changing
    /// it or signaling again.
    /// </summary>
    private void SelectAction(ActionType? action)
    {
        if (SelectedAction != null)
        {
            return;
        }
        SelectedAction = action;
        this.ChooseActionControl.ViewService.ConfigurationAction -= ConfigurationAction;
        this.canContinue.Set();
    }

    /// <summary>
    /// Result payload that carries the chosen action to later steps.
    /// </summary>
    public class Model(ActionType action) : IInstallerChooseTaskResultModel
    {
        public ActionType Action { get; } = action;
    }
}
