/*
 * Shows the instance path view and waits for the user's choice, in the same pattern as the
 * existing-instance selection. The differences are that the view is always shown, buttons are set
 * as well as labels, and the set of actions this task lists depends on that earlier task's
 * outcome. The constructor wires the server manager and OnConfigured once. RunAsync switches to
 * the view and waits until OnConfigured stores a status and releases the event.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.SelectInstance;
using Microsoft.VisualStudio.Threading;
using Microsoft.Web.Administration;
using System;
using System.Reflection;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks
{
    class SelectInstancePathTask : BaseTask
    {
        public MainFormService MainFormService { get; }
        public SelectInstanceControl SelectInstanceControl { get; }

        AsyncAutoResetEvent canContinue;
        InstallerTaskResult.StatusCode? statusCode;

        public override Cancellable IsCancellable => Cancellable.WithoutReverting;

        public SelectInstancePathTask(ServerManager serverManager, MainFormService mainFormService, SelectInstanceControl selectInstanceControl)
        {
            MainFormService = mainFormService;
            SelectInstanceControl = selectInstanceControl;
            SelectInstanceControl.ViewService.ServerManager = serverManager;

            canContinue = new AsyncAutoResetEvent(false);
            SelectInstanceControl.ViewService.Configured += OnConfigured;
        }

        /// <summary>
        /// When SelectExistingInstanceTask succeeded, only Install is listed; otherwise, or when
        /// reading that result throws, all four actions are listed. For example, after the user
        /// picked an existing instance for Upgrade, that task succeeded, so Upgrade is no longer in
        /// the returned list.
        /// </summary>
        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            try
            {
                var hasInstance = this.MainFormService.Installer.TasksResults.Get(typeof(SelectExistingInstanceTask)).Status == InstallerTaskResult.StatusCode.Success;
                if (hasInstance)
                    return new IInstallerTask.ActionType[]
                    { IInstallerTask.ActionType.Install };
            }
            catch (Exception e)
            {
                // A result that cannot be read is only logged, and the full action list below is
                // returned.
                LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
            }
            return new IInstallerTask.ActionType[]
            { IInstallerTask.ActionType.Install,
                IInstallerTask.ActionType.Configure,
                IInstallerTask.ActionType.Uninstall,
                IInstallerTask.ActionType.Upgrade
            };
        }

        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // Replacing the event discards a leftover signal, so a rerun waits for a new choice.
            canContinue = new AsyncAutoResetEvent(false);
            statusCode = null;
            SelectInstanceControl.ChosenActionType = null;
            return Task.CompletedTask;
        }

        override public async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            IInstallerTask.ActionType? action = (tasksResults.Get(typeof(ChooseStartActionTask)).Model as ChooseStartActionTask.Model)?.Action;
            SelectInstanceControl.ChosenActionType = action;
            SelectInstanceControl.SetLabels();
            SelectInstanceControl.SetButtons();

            MainFormService.SwitchControl(SelectInstanceControl);
            await canContinue.WaitAsync();
            // Falls back to Fail when no status was stored.
            return InstallerTaskResult.Get(statusCode ?? InstallerTaskResult.StatusCode.Fail);
        }


        private void OnConfigured(object sender, InstallerTaskResult.StatusCode e)
        {
            statusCode = e;
            canContinue.Set();
        }
    }
}
