/*
 * Shows the final install summary with the application URL and waits until the screen reports
 * Closed, then returns Success. The Open-app request launches that URL through the shell and can
 * be used any number of times while the screen is open. The canContinue event is recreated on
 * revert so a leftover signal cannot end a later run immediately.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.InstallSummary;
using Brivitro.Web.Installer.Views.Main;
using Microsoft.VisualStudio.Threading;
using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks
{
    using Helpers = Brivitro.Web.Installer.Tools.Helpers;
    internal class InstallSummaryTask : BaseTask
    {
        public override Cancellable IsCancellable => Installer.Cancellable.WithoutReverting;

        /// <summary>
        /// This gate holds RunAsync at the summary screen until OnClosed sets it.
        /// </summary>
        AsyncAutoResetEvent canContinue;

        public MainFormService MainFormService { get; }
        public InstallSummaryControl SummaryControl { get; }

        public InstallSummaryTask(MainFormService mainFormService, InstallSummaryControl summaryControl)
        {
            MainFormService = mainFormService;
            SummaryControl = summaryControl;
            canContinue = new AsyncAutoResetEvent(false);
        }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            return new[] { IInstallerTask.ActionType.Install };
        }

        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // A fresh event discards any signal left from a previous run, so the next RunAsync
            // waits for a new Closed.
            canContinue = new AsyncAutoResetEvent(false);
            return Task.CompletedTask;
        }

        public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // CONTROL INIT
            SummaryControl.ViewService.OpenAppRequested += OnOpenAppRequested;
            SummaryControl.ViewService.Closed += OnClosed;
            // The URL set on the screen comes from the same Helpers.GetAppUrl call that
            // OnOpenAppRequested launches.
            SummaryControl.ViewService.SetAppUrl(Helpers.GetAppUrl());

            MainFormService.SwitchControl(SummaryControl);
            SummaryControl.AfterNavigated();

            await canContinue.WaitAsync();

            return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
        }

        private void OnOpenAppRequested(object sender, EventArgs e)
        {
            // UseShellExecute = true makes the shell open the URL with its registered handler
            // instead of treating it as a program file to run.
            Process.Start(new ProcessStartInfo(Helpers.GetAppUrl()) { UseShellExecute = true });
        }

        private void OnClosed(object sender, EventArgs e)
        {
            canContinue.Set();
        }
    }
}
