/*
 * Shows the summary view for the action that clears the API connection string and keeps the task
 * waiting until the user closes it. RunAsync subscribes to the view's open and close events, sets
 * the app URL, switches to the view and awaits an auto-reset event. OnClosed unsubscribes both
 * handlers and sets the event, which lets RunAsync return Success. Opening the app launches the
 * URL through the shell and can happen any number of times before the view is closed.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.ResetRepositoryConnectionSummary;
using Microsoft.VisualStudio.Threading;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks
{
    using Helpers = Brivitro.Web.Installer.Tools.Helpers;
    class ResetRepositoryConnectionSummaryTask : BaseTask
    {
        public override Cancellable IsCancellable => Cancellable.WithoutReverting;

        public MainFormService MainFormService { get; }
        public ResetRepositoryConnectionSummaryControl SummaryControl { get; }

        /// <summary>
        /// Only OnClosed releases this event. RevertAsync replaces it with a fresh unsignalled
        /// event, so a signal left from an earlier run cannot make the next run return at once.
        /// </summary>
        private AsyncAutoResetEvent canContinue;

        public ResetRepositoryConnectionSummaryTask(MainFormService mainFormService, ResetRepositoryConnectionSummaryControl summaryControl)
        {
            MainFormService = mainFormService;
            SummaryControl = summaryControl;

            this.canContinue = new AsyncAutoResetEvent(false);
        }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            return new IInstallerTask.ActionType[] { IInstallerTask.ActionType.ClearConnectionStringInApiConfig };
        }

        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            this.canContinue = new AsyncAutoResetEvent(false);
            return Task.CompletedTask;
        }

        override public async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            this.SummaryControl.ViewService.OpenAppRequested += OnOpenAppRequested;
            this.SummaryControl.ViewService.Closed += OnClosed;

            this.SummaryControl.ViewService.SetAppUrl(Helpers.GetAppUrl());
            MainFormService.SwitchControl(this.SummaryControl);
            await canContinue.WaitAsync();
            return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
        }

        private void OnOpenAppRequested(object sender, EventArgs e)
        {
            // UseShellExecute makes the system open the URL with its default handler, typically
            // the browser.
            Process.Start(new ProcessStartInfo(Helpers.GetAppUrl()) { UseShellExecute = true });
        }

        private void OnClosed(object sender, EventArgs e)
        {
            this.SummaryControl.ViewService.OpenAppRequested -= OnOpenAppRequested;
            this.SummaryControl.ViewService.Closed -= OnClosed;
            canContinue.Set();
        }
    }
}
