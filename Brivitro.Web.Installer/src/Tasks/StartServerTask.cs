/*
 * Starts the IIS application pool named in settings for install, upgrade and clearing the API
 * connection string, and on revert stops the whole IIS web server service. RunAsync and
 * RevertAsync each run their worker alongside a BlinkingEffectDelay delay and wait for both, so
 * the progress view stays up at least that long. The run worker shows the progress control, looks
 * up the pool by name, starts it and polls its state.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using Brivitro.Web.Installer.Properties;
using Ninject;
using System.ServiceProcess;
using Brivitro.Web.Installer.Tools;
using System.Reflection;

namespace Brivitro.Web.Installer.Tasks
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
    class StartServerTask : BaseTask
	{
		public MainFormService MainFormService { get; }
		public ProgressControl ProgressControl { get; }
		public ServerServiceManager ServerService { get; }

		public StartServerTask(MainFormService mainFormService, ProgressControl progressControl, ServerServiceManager service)
		{
			this.MainFormService = mainFormService;
			this.ProgressControl = progressControl;
			this.ServerService = service;
		}

		public override IInstallerTask.ActionType[] RunOnlyWhenActionIn() => new IInstallerTask.ActionType[]
																			 {
																				 IInstallerTask.ActionType.Install,
																				 IInstallerTask.ActionType.Upgrade,
																				 IInstallerTask.ActionType.ClearConnectionStringInApiConfig
																			 };

		public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			var worker = RunWorkerAsync();
			// Awaiting WhenAll also rethrows any exception from the worker, so a failure surfaces
			// here before the result is read. A worker that finishes early still waits for the
			// delay to end.
			await Task.WhenAll(worker, Task.Delay(Settings.Default.BlinkingEffectDelay));

			return await worker;
		}

		async Task<InstallerTaskResult> RunWorkerAsync()
		{
			MainFormService.SwitchControl(ProgressControl);
			ProgressControl.ViewService.SetTitle($"Starting {Settings.Default.ApplicationPoolName}...");
			ProgressControl.ViewService.ReportUnmeasurable();

			try
			{
				// Up to this await the method runs synchronously inside the call from RunAsync,
				// and the IIS lookup and start happen only after it resumes.
				await Task.Delay(100);
				var iis = new Microsoft.Web.Administration.ServerManager();

				var poolName = Settings.Default.ApplicationPoolName;
				// string.Equals compares ordinally and case-sensitively, so a pool whose name
				// differs only in letter case counts as missing.
				var appPool = iis.ApplicationPools.FirstOrDefault(x => x.Name.Equals(poolName));
				if(appPool == null)
				{
					return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Fail, new InstallerTaskFailModel($"Unknown application pool '{poolName}'."));
				}

				appPool.Start();
				// There is no timeout: this loop polls once a second until the pool reports Started,
				// and fails if the pool falls back to Stopped.
				while(appPool.State != Microsoft.Web.Administration.ObjectState.Started)
				{
					await Task.Delay(1000);
					if(appPool.State == Microsoft.Web.Administration.ObjectState.Stopped)
					{
						return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Fail, new InstallerTaskFailModel($"Application pool '{poolName}' failed to start."));
					}
				}

			}
			catch(System.ServiceProcess.TimeoutException e)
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

		Task RevertWorkerAsync()
		{
			MainFormService.SwitchControl(ProgressControl);
			ProgressControl.ViewService.SetTitle($"Stopping Microsoft IIS (web server) service...");
			ProgressControl.ViewService.ReportUnmeasurable();
			// Stop and WaitUntilStopped block the calling thread, so the worker has already
			// finished when it returns its completed task. The delay in RevertAsync is therefore
			// created only after the service has stopped.
			ServerService.Stop();
			ServerService.WaitUntilStopped();
			return Task.CompletedTask;
		}
	}
}
