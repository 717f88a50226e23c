/*
 * Shows the uninstall summary and holds the task until the view raises Closed, then reports
 * Success. The Closed handler and the wait share canContinue: OnClosed unsubscribes itself and
 * sets the event, which releases the await in RunAsync. Cancelling is allowed without reverting.
 */
using System;
using System.ServiceProcess;
using System.Threading.Tasks;
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using Brivitro.Web.Installer.Views.UninstallSummary;
using Brivitro.Web.Installer.Views.UpgradeSummary;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Tools;
using Microsoft.VisualStudio.Threading;

namespace Brivitro.Web.Installer.Tasks
{
    class UninstallSummaryTask : BaseTask
    {
        private AsyncAutoResetEvent canContinue;
        public override Installer.Cancellable IsCancellable => Installer.Cancellable.WithoutReverting;

        public MainFormService MainFormService { get; }
        public UninstallSummaryControl SummaryControl { get; }

        public UninstallSummaryTask(MainFormService mainFormService, UninstallSummaryControl summaryControl)
        {
            MainFormService = mainFormService;
            SummaryControl = summaryControl;
            canContinue = new AsyncAutoResetEvent();
        }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn() => new IInstallerTask.ActionType[]
        {
            IInstallerTask.ActionType.Uninstall
        };

        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // A fresh event on revert drops any signal left from an earlier run, so the next
            // RunAsync waits for a new Closed.
            canContinue = new AsyncAutoResetEvent();
            return Task.CompletedTask;
        }

        public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // Subscribing before the control is shown means a close raised right after navigation
            // still releases the wait.
            SummaryControl.ViewService.Closed += OnClosed;

            MainFormService.SwitchControl(SummaryControl);
            SummaryControl.AfterNavigated();

            await canContinue.WaitAsync();

            return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
        }

        void OnClosed(object sender, EventArgs e)
        {
            // Removing the handler here means a later run, which subscribes again, has one handler
            // rather than two.
            SummaryControl.ViewService.Closed -= OnClosed;
            canContinue.Set();
        }
    }
}
