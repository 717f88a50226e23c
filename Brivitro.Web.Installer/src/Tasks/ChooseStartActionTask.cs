/*
 * Shows the starting screen with install, configure, upgrade and uninstall choices and returns the
 * picked action in the task result. RunAsync hooks the four button events, refreshes the buttons
 * and shows the control, then waits on an auto-reset event. Each event handler maps its button to
 * one ActionType and calls SelectAction, which records the first choice, detaches all four
 * handlers and signals. The result is always Success with a Model that holds the chosen action;
 * other tasks read it back, for example ConfigureApiAppTask checks whether the start action was an
 * install.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.ChooseStartAction;
using Microsoft.VisualStudio.Threading;
using System;
using System.Threading.Tasks;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Tasks;

internal class ChooseStartActionTask : BaseTask
{
    private AsyncAutoResetEvent canContinue;

    public override Installer.Cancellable IsCancellable => Installer.Cancellable.WithoutReverting;
    public MainFormService MainFormService { get; }
    public ChooseStartActionControl ChooseActionControl { get; }
    /// <summary>
    /// Set once by SelectAction before the event is signaled, so it holds a value when RunAsync
    /// resumes.
    /// </summary>
    public ActionType? SelectedAction { get; private set; }

    public ChooseStartActionTask(MainFormService mainFormService, ChooseStartActionControl chooseActionControl)
    {
        this.MainFormService = mainFormService;
        this.ChooseActionControl = chooseActionControl;
        canContinue = new AsyncAutoResetEvent(false);
    }

    public override ActionType[] RunOnlyWhenActionIn()
    {
        // Unlike the other tasks here, this returns null instead of an array of actions.
        return null;
    }

    public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        this.canContinue = new AsyncAutoResetEvent(false);
        // Resetting to null reopens the guard in SelectAction; without it a rerun would ignore
        // every button.
        this.SelectedAction = null;
        return Task.CompletedTask;
    }

    public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
    {
        this.ChooseActionControl.ViewService.InstallAction += InstallAction;
        this.ChooseActionControl.ViewService.ConfigureAction += ConfigureAction;
        this.ChooseActionControl.ViewService.UpgradeAction += UpgradeAction;
        this.ChooseActionControl.ViewService.UninstallAction += UninstallAction;
        // Buttons are refreshed before the control is shown so that their state matches the
        // current situation.
        this.ChooseActionControl.RefreshButtons();
        MainFormService.SwitchControl(ChooseActionControl);

        await canContinue.WaitAsync();
        // Value is safe to read here because the only path that signals the event sets
        // SelectedAction first.
        return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success, new Model(SelectedAction.Value));
    }

    private void UpgradeAction(object sender, EventArgs e)
    {
        SelectAction(ActionType.Upgrade);
    }

    private void InstallAction(object sender, EventArgs e)
    {
        SelectAction(ActionType.Install);
    }

    private void ConfigureAction(object sender, EventArgs e)
    {
        SelectAction(ActionType.Configure);
    }

    private void UninstallAction(object sender, EventArgs e)
    {
        SelectAction(ActionType.Uninstall);
    }

    /// <summary>
    /// Guards against a second click or event racing the first: only the first action is kept.
    /// </summary>
    private void SelectAction(ActionType action)
    {
        if (SelectedAction != null)
        {
            return;
        }
        SelectedAction = action;
        // All four handlers are removed, not only the one that fired, so no other button can
        // signal the next wait.
        this.ChooseActionControl.ViewService.InstallAction -= InstallAction;
        this.ChooseActionControl.ViewService.ConfigureAction -= ConfigureAction;
        this.ChooseActionControl.ViewService.UpgradeAction -= UpgradeAction;
        this.ChooseActionControl.ViewService.UninstallAction -= UninstallAction;
        this.canContinue.Set();
    }

    /// <summary>
    /// Result payload that carries the chosen start action to later steps.
    /// </summary>
    public class Model(ActionType action) : IInstallerChooseTaskResultModel
    {
        public ActionType Action { get; } = action;
    }
}
