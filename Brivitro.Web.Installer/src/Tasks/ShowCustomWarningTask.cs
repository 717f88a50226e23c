/*
 * For Upgrade, shows a warning view and waits for the user to accept it. When the warning is
 * empty, it returns Success at once without showing anything. The Accepted handler is attached on
 * each run that shows the view and detaches itself when fired. It stores the reported status and
 * releases the wait so RunAsync can return that status.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.UpgradeWarning;
using Microsoft.VisualStudio.Threading;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks
{
    class ShowCustomWarningTask : BaseTask
    {
        AsyncAutoResetEvent canContinue;
        InstallerTaskResult.StatusCode? statusCode;

        public override Cancellable IsCancellable => Cancellable.WithoutReverting;

        public MainFormService MainFormService { get; }
        public ShowUpgradeWarningControl ShowUpgradeWarningControl { get; }

        public ShowCustomWarningTask(MainFormService mainFormService, ShowUpgradeWarningControl showUpgradeWarningControl)
        {
            MainFormService = mainFormService;
            ShowUpgradeWarningControl = showUpgradeWarningControl;

            canContinue = new AsyncAutoResetEvent(false);
        }

        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // Clearing the status and replacing the event stop a previous run's result or
            // unconsumed signal from carrying over.
            this.statusCode = null;
            this.canContinue = new AsyncAutoResetEvent(false);
            return Task.CompletedTask;
        }

        override public async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            if (ShowUpgradeWarningControl.IsWarningEmpty())
                return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);

            ShowUpgradeWarningControl.ViewService.Accepted += Accepted;

            MainFormService.SwitchControl(ShowUpgradeWarningControl);
            // Called after the switch, so the view's post-navigation step runs once it is the
            // active control.
            ShowUpgradeWarningControl.AfterNavigating();

            await canContinue.WaitAsync();
            // Fail is used when no status was stored.
            return InstallerTaskResult.Get(statusCode ?? InstallerTaskResult.StatusCode.Fail);
        }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            return new IInstallerTask.ActionType[] { IInstallerTask.ActionType.Upgrade };
        }

        private void Accepted(object sender, InstallerTaskResult.StatusCode e)
        {
            statusCode = e;
            ShowUpgradeWarningControl.ViewService.Accepted -= Accepted;
            canContinue.Set();
        }
    }
}
