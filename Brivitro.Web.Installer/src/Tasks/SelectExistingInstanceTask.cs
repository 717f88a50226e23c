/*
 * Lets the user pick an existing IIS instance for the Configure, Uninstall and Upgrade actions.
 * The constructor hands the server manager to the view and subscribes OnConfigured once for the
 * life of the task. RunAsync reads the action chosen by ChooseStartActionTask and prepares the
 * view's labels. It returns Skip when the view loads no data; otherwise it shows the view and
 * waits until OnConfigured stores the view's status and releases the wait.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.SelectExistingInstance;
using Microsoft.VisualStudio.Threading;
using Microsoft.Web.Administration;
using System;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks
{
    class SelectExistingInstanceTask : BaseTask
    {
        public MainFormService MainFormService { get; }
        public SelectExistingInstanceControl SelectExistingInstanceControl { get; }

        AsyncAutoResetEvent canContinue;
        /// <summary>
        /// Stays null until the view reports a result; RunAsync maps null to Fail.
        /// </summary>
        InstallerTaskResult.StatusCode? statusCode;

        public override Cancellable IsCancellable => Cancellable.WithoutReverting;

        public SelectExistingInstanceTask(ServerManager serverManager, MainFormService mainFormService, SelectExistingInstanceControl selectInstanceControl)
        {
            MainFormService = mainFormService;
            SelectExistingInstanceControl = selectInstanceControl;
            SelectExistingInstanceControl.ViewService.ServerManager = serverManager;

            canContinue = new AsyncAutoResetEvent(false);
            SelectExistingInstanceControl.ViewService.Configured += OnConfigured;
        }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            return new IInstallerTask.ActionType[]
            { IInstallerTask.ActionType.Configure,
                IInstallerTask.ActionType.Uninstall,
                IInstallerTask.ActionType.Upgrade
            };
        }

        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // A new event drops any signal left unconsumed, and clearing the status and action
            // makes the next run start from the initial state.
            canContinue = new AsyncAutoResetEvent(false);
            statusCode = null;
            SelectExistingInstanceControl.ChosenActionType = null;
            return Task.CompletedTask;
        }

        override public async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // The cast uses as with ?., so a model of another type yields a null action instead of
            // an exception.
            IInstallerTask.ActionType? action = (tasksResults.Get(typeof(ChooseStartActionTask)).Model as ChooseStartActionTask.Model)?.Action;
            SelectExistingInstanceControl.ChosenActionType = action;
            SelectExistingInstanceControl.SetLabels();


            // When LoadData returns false, the view is never shown and the task returns Skip
            // without awaiting the event.
            if (!SelectExistingInstanceControl.LoadData())
            {
                return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Skip);
            }

            MainFormService.SwitchControl(SelectExistingInstanceControl);
            await canContinue.WaitAsync();
            return InstallerTaskResult.Get(statusCode ?? InstallerTaskResult.StatusCode.Fail);
        }


        private void OnConfigured(object sender, InstallerTaskResult.StatusCode e)
        {
            statusCode = e;
            canContinue.Set();
        }
    }
}
