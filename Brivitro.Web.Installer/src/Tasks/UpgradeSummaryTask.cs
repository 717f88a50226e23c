/*
 * Shows the upgrade summary with the portal URL and version, lets the view open that URL any
 * number of times, and holds the task until the view raises Closed. OnClosed removes both handlers
 * and sets canContinue, which ends the wait in RunAsync with Success. Cancelling is allowed
 * without reverting.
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
using Brivitro.Web.Installer.Views.UpgradeSummary;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Tools;
using Microsoft.VisualStudio.Threading;

namespace Brivitro.Web.Installer.Tasks
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
    using Helpers = Brivitro.Web.Installer.Tools.Helpers;
	class UpgradeSummaryTask : BaseTask
	{
		/// <summary>
		/// Created once in the constructor; RevertAsync leaves it as it is.
		/// </summary>
		private readonly AsyncAutoResetEvent      canContinue;
		public override  Installer.Cancellable IsCancellable => Installer.Cancellable.WithoutReverting;

		public MainFormService       MainFormService { get; }
		public UpgradeSummaryControl SummaryControl  { get; }

		public UpgradeSummaryTask(MainFormService mainFormService, UpgradeSummaryControl summaryControl)
		{
			this.MainFormService = mainFormService;
			this.SummaryControl  = summaryControl;
			this.canContinue     = new AsyncAutoResetEvent();
		}

		public override IInstallerTask.ActionType[] RunOnlyWhenActionIn() => new IInstallerTask.ActionType[]
																			 {
																				 IInstallerTask.ActionType.Upgrade
																			 };

		public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			return Task.CompletedTask;
		}

		public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			SummaryControl.ViewService.OpenAppRequested += OnOpenAppRequested;
			SummaryControl.ViewService.Closed           += OnClosed;

			// Helpers.GetAppUrl is called here and again on every open request, so each request
			// uses the URL as computed at that moment.
			SummaryControl.ViewService.SetAppUrl(Helpers.GetAppUrl());
			SummaryControl.ViewService.SetAppVersion(Settings.Default.WebPortalVersion);

			MainFormService.SwitchControl(SummaryControl);
			SummaryControl.AfterNavigated();

			await canContinue.WaitAsync();

			return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
		}

		void OnOpenAppRequested(object sender, EventArgs e)
		{
			// UseShellExecute passes the URL to the shell, which opens it with the default handler
			// for its scheme rather than running it as a program.
			System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(Helpers.GetAppUrl()) { UseShellExecute = true });
		}
		void OnClosed(object sender, EventArgs e)
		{
			// Both handlers are removed together, so after Closed, open requests from the view no
			// longer launch anything.
			SummaryControl.ViewService.OpenAppRequested -= OnOpenAppRequested;
			SummaryControl.ViewService.Closed           -= OnClosed;
			canContinue.Set();
		}
	}
}
