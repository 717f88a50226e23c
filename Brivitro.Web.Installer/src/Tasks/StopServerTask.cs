/*
 * Asks IIS to stop the configured application pool and polls once a second until it reports
 * Stopped, then reports Success. The poolStopped flag links run and revert: RunWorkerAsync sets it
 * only when it sent the Stop call itself, and RevertWorkerAsync restarts the pool only while it is
 * set, then clears it. Both public methods pair their worker with a BlinkingEffectDelay delay and
 * wait for both, so the progress view shows for at least that long.
 */
using System;
using System.Linq;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using Brivitro.Web.Installer.Properties;
using Ninject;
using System.Threading.Tasks;
using Brivitro.Web.Installer.DataModels;
using System.ServiceProcess;
using Brivitro.Web.Installer.Tools;
using System.Reflection;
using Microsoft.Web.Administration;

namespace Brivitro.Web.Installer.Tasks
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
	/// <summary>
	/// Stops the portal's application pool before uninstall, upgrade or clearing the API connection
	/// string, and on revert starts the web server service and the pool it stopped again.
	/// </summary>
	class StopServerTask : BaseTask
	{
		public MainFormService MainFormService { get; }
		public ProgressControl ProgressControl { get; }
		public ServerServiceManager ServerService { get; }
		/// <summary>
		/// Stays false when the pool was found already stopped or stopping, so revert does not
		/// start a pool this task never stopped.
		/// </summary>
		private bool poolStopped;

		public StopServerTask(MainFormService mainFormService, ProgressControl progressControl, ServerServiceManager service)
		{
			this.MainFormService = mainFormService;
			this.ProgressControl = progressControl;
			this.ServerService = service;
		}

		public override IInstallerTask.ActionType[] RunOnlyWhenActionIn() => new IInstallerTask.ActionType[]
																			 {
																				 IInstallerTask.ActionType.Uninstall,
																				 IInstallerTask.ActionType.Upgrade,
																				 IInstallerTask.ActionType.ClearConnectionStringInApiConfig
																			 };

		public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			var worker = RunWorkerAsync();
			await Task.WhenAll(worker, Task.Delay(Settings.Default.BlinkingEffectDelay));
			return await worker;
		}

        async Task<InstallerTaskResult> RunWorkerAsync()
		{
			// Each ?. step gives null when a link is missing, so startAction is null when
			// ChooseStartActionTask has no stored result or its model is not an
			// IInstallerChooseTaskResultModel.
			var startAction = ((MainFormService?.Installer?.TasksResults?.Get(typeof(ChooseStartActionTask))?.Model as IInstallerChooseTaskResultModel)?.Action);

			MainFormService.SwitchControl(ProgressControl);
			ProgressControl.ViewService.SetTitle($"Stopping {Settings.Default.ApplicationPoolName}...");
			ProgressControl.ViewService.ReportUnmeasurable();

			try
			{
				await Task.Delay(100);
				var iis = new Microsoft.Web.Administration.ServerManager();

				var poolName = Settings.Default.ApplicationPoolName;
				var appPool = iis.ApplicationPools.FirstOrDefault(x => x.Name.Equals(poolName));
				// A missing pool gives FailSkip only when the start action is Uninstall. It gives
				// Fail otherwise, including when startAction is null.
				if(appPool == null)
				{
					if(startAction == IInstallerTask.ActionType.Uninstall)
						return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.FailSkip);
					return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Fail, new InstallerTaskFailModel($"Unknown application pool '{poolName}'."));
				}

				// A pool already in Stopping is not sent Stop again and does not set poolStopped,
				// but the loop below still waits for it.
				if(appPool.State != ObjectState.Stopped && appPool.State != ObjectState.Stopping)
				{
					appPool.Stop();
					poolStopped = true;
				}
				// This loop has no timeout and no failure exit; it returns only once IIS reports
				// Stopped.
				while(appPool.State != ObjectState.Stopped)
				{
					await Task.Delay(1000);
				}
            }
            catch (System.ServiceProcess.TimeoutException e)
			{
				LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
				return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Fail, new InstallerTaskFailModel("Operation timeout.", e));
			}

			return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
		}

		public override async Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			var worker = RevertWorkerAsync();
			await Task.WhenAll(worker, Task.Delay(Settings.Default.BlinkingEffectDelay));
		}

		/// <summary>
		/// Reverting starts the whole web server service, when stopped, and blocks until it is running,
		/// then starts the pool again if this task stopped it.
		/// </summary>
		Task RevertWorkerAsync()
		{
			MainFormService.SwitchControl(ProgressControl);
			ProgressControl.ViewService.SetTitle($"Starting Microsoft IIS (web server) service...");
			ProgressControl.ViewService.ReportUnmeasurable();
			// Only a Stopped service is started; a service in any other state goes straight to
			// WaitUntilRunning.
			if(ServerService.Service.Status == ServiceControllerStatus.Stopped)
			{
				ServerService.Start();
			}
			ServerService.WaitUntilRunning();
			if(poolStopped)
			{
				var iis = new Microsoft.Web.Administration.ServerManager();
				// The ?. skips a pool that no longer exists. Clearing the flag keeps a second
				// revert from starting the pool again.
				iis.ApplicationPools.FirstOrDefault(x => x.Name.Equals(Settings.Default.ApplicationPoolName))?.Start();
				poolStopped = false;
			}
			return Task.CompletedTask;
		}
	}
}
