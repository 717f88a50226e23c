/*
 * For uninstall only, removes the IIS site named by AppName, then the pool named by
 * ApplicationPoolName. It then deletes the installation folder with all its contents, unless
 * DisableMainFolderDeletion is set. RunAsync pairs the worker with a BlinkingEffectDelay delay.
 * Because the worker runs synchronously, that delay starts only once all removal is done.
 */
using System;
using System.Threading.Tasks;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Services;
using Ninject;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using Brivitro.Web.Installer.Properties;

namespace Brivitro.Web.Installer.Tasks
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
	class UninstallAppTask : BaseTask
	{
		public MainFormService MainFormService { get; }
		public ProgressControl ProgressControl { get; }
		public ServerSitesManager ServerSitesManager { get; }
		public ServerPoolsManager ServerPoolsManager { get; }

		public UninstallAppTask(MainFormService mainFormService, ProgressControl progressControl,
			ServerSitesManager serverSitesManager, ServerPoolsManager serverPoolsManager)
		{
			this.MainFormService = mainFormService;
			this.ProgressControl = progressControl;
			this.ServerSitesManager = serverSitesManager;
			this.ServerPoolsManager = serverPoolsManager;
		}

		public override IInstallerTask.ActionType[] RunOnlyWhenActionIn() => new IInstallerTask.ActionType[]
																			 {
																				 IInstallerTask.ActionType.Uninstall
																			 };

		/// <summary>
		/// Revert restores nothing: the removed site, pool and files stay removed.
		/// </summary>
		public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			return Task.CompletedTask;
		}

		public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			var worker = RunWorkerAsync();
			await Task.WhenAll(worker, Task.Delay(Settings.Default.BlinkingEffectDelay));
			return await worker;
		}

		Task<InstallerTaskResult> RunWorkerAsync()
		{
			MainFormService.SwitchControl(ProgressControl);
			ProgressControl.ViewService.SetTitle("Removing application...");
			ProgressControl.ViewService.ReportUnmeasurable();
			// The site is removed before the pool, and both go through TryRemove. The Success
			// result below does not reflect what either call did.
			ServerSitesManager.TryRemove(Settings.Default.AppName);

			ProgressControl.ViewService.SetTitle("Removing Microsoft IIS (web server) pool...");
			ProgressControl.ViewService.ReportUnmeasurable();
			ServerPoolsManager.TryRemove(Settings.Default.ApplicationPoolName);

			var path = System.IO.Path.Combine(Settings.Default.InstallationPath);
			// Passing true to Directory.Delete removes subfolders and files too. The Exists check
			// means an already missing folder is skipped.
			if (System.IO.Directory.Exists(path) && !Settings.Default.DisableMainFolderDeletion)
				System.IO.Directory.Delete(path, true);

			return Task.FromResult(InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success));
		}
	}
}
