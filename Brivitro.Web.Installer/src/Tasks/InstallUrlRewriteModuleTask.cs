/*
 * Checks whether the IIS URL Rewrite Module is on the machine and registered with IIS, then
 * installs or reinstalls it during online install and online upgrade. RunAsync first switches the
 * main form to the progress view and opens a DISM online session, which the IIS registration check
 * uses. If both checks are true, the task is skipped. If the module is present but IIS does not
 * report it, ReinstallURLRewriteModuleAsync downloads the installer and runs uninstall and then
 * install; any other result downloads and runs the installer once. Download progress goes from
 * DownloadService's ProgressChanged event through OnProgressChanged into the progress view.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Progress;
using Brivitro.Web.Installer.Views.Main;
using Microsoft.Dism;
using Microsoft.Web.Administration;
using System;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;
using Serilog;

namespace Brivitro.Web.Installer.Tasks
{
	class InstallUrlRewriteModuleTask : BaseTask, IInstallFeatureTask
	{
		public ProgressControl ProgressControl { get; }
		public MainFormService MainFormService { get; }
		public DownloadService DownloadService { get; }
		public ExeInstallService ExeInstallService { get; }

		public InstallUrlRewriteModuleTask(ProgressControl progressControl, MainFormService mainFormService, DownloadService downloadService, ExeInstallService exeInstallService)
		{
			ProgressControl = progressControl;
			MainFormService = mainFormService;
			DownloadService = downloadService;
			ExeInstallService = exeInstallService;
		}

		/// <summary>
		/// Lists the actions this task is meant for: online install and online upgrade.
		/// </summary>
		public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
		{
			return new IInstallerTask.ActionType[] {
				IInstallerTask.ActionType.OnlineInstall,
				IInstallerTask.ActionType.OnlineUpgrade
			};
		}

		/// <summary>
		/// Nothing is undone on revert, so an installed module stays in place.
		/// </summary>
		public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			return Task.CompletedTask;
		}

		public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			// Declared outside the try so the finally block can close whatever session was opened.
			DismSession session = null;
			try
			{
				MainFormService.SwitchControl(ProgressControl);

				// DISM has to be initialized before an online session can be opened.
				DismApi.Initialize(DismLogLevel.LogErrors);
				session = DismApi.OpenOnlineSession();

				ProgressControl.ViewService.SetTitle("Verifying Microsoft IIS (web server) URL Rewrite Module...");

				bool? isURLRewriteInstalled = IISFeatures.IsURLRewriteModuleInstalled();
				bool? isURLRewriteInstalledInIIS = IISFeatures.IsURLRewriteInstalledInIIS(new ServerManager(), session);

				// Both results are nullable. The task is skipped only when both are confirmed
				// true, and a null from either check falls through to the full
				// download-and-install path.
				if(isURLRewriteInstalled == true && isURLRewriteInstalledInIIS == true)
				{
					return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Skip);
				}

				// The module is on disk but unknown to IIS, so it is removed and installed again
				// from the same download. A nonzero exit code is turned into an exception, so the
				// catch below reports it as a feature failure with a message.
				if(isURLRewriteInstalled == true && isURLRewriteInstalledInIIS == false)
				{
					var reinstallResult = await ReinstallURLRewriteModuleAsync(ProgressControl, DownloadService, ExeInstallService);
					if(reinstallResult != 0)
					{
						throw new Exception("The installer could not reinstall the URL Rewrite Module. Please reinstall it manually and retry.");
					}
					return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
				}

				ProgressControl.ViewService.SetTitle("Downloading Microsoft IIS (web server) URL Rewrite Module...");

				DownloadService.AddUrls(IISFeatures.URLRewriteModuleDownloadUrls);

				// The handler is kept in a variable so that the same delegate instance can be
				// unsubscribed after installing.
				EventHandler<DataModels.DownloadProgress> progressChangedEvent = (s, e) => OnProgressChanged(ProgressControl, e);
				DownloadService.ProgressChanged += progressChangedEvent;

				string exePath = await DownloadService.DownloadAsync();

				ProgressControl.ViewService.SetTitle("Installing Microsoft IIS (web server) URL Rewrite Module...");
				// The installer reports no progress, so the bar switches to an indeterminate
				// state.
				ProgressControl.ViewService.ReportUnmeasurable();

				int exitCode = await ExeInstallService.InstallInNewThreadAsync(exePath);

				// Deleting the downloaded installer is best effort, and a delete error does not
				// fail the task.
				try
				{
					File.Delete(exePath);
				}
				catch { }

				DownloadService.ProgressChanged -= progressChangedEvent;

				// A nonzero installer exit code is logged and returns FailSkip rather than
				// FeatureInstallationFailed, and no fail message is shown.
				if(exitCode != 0)
				{
					LoggerTool.LogExitCode(exitCode, MethodBase.GetCurrentMethod().Name);
					return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.FailSkip);
				}
			}
			catch(Exception e)
			{
				LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
				IInstallFeatureTask featureTask = this;
				featureTask.ShowInstallationFailMessage(e);

				return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.FeatureInstallationFailed);
			}
			finally
			{
				try
				{
					// Close errors are swallowed so they cannot replace the result already
					// returned from the try or catch.
					DismApi.CloseSession(session);
				}
				catch { }
			}

			return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success);
		}

		/// <summary>
		/// Downloads the module installer, runs its uninstall and then its install, and returns the
		/// install exit code. A nonzero uninstall code is returned without installing, and any
		/// exception is logged and gives -1.
		/// </summary>
		public static async Task<int> ReinstallURLRewriteModuleAsync(ProgressControl progressControl, DownloadService downloadService, ExeInstallService exeInstallService)
		{
			EventHandler<DataModels.DownloadProgress> progressChangedEvent = (s, e) => OnProgressChanged(progressControl, e);
			try
			{
				progressControl.ViewService.SetTitle("Downloading Microsoft IIS (web server) URL Rewrite Module...");

				downloadService.AddUrls(IISFeatures.URLRewriteModuleDownloadUrls);

				downloadService.ProgressChanged += progressChangedEvent;

				string exePath = await downloadService.DownloadAsync();

				progressControl.ViewService.SetTitle("Uninstalling Microsoft IIS (web server) URL Rewrite Module...");
				progressControl.ViewService.ReportUnmeasurable();

				// A short pause after the title and indeterminate state are set, before the
				// installer starts.
				await Task.Delay((int)TimeSpan.FromMilliseconds(100).TotalMilliseconds);

				int exitCode = await exeInstallService.UninstallInNewThreadAsync(exePath);

				if(exitCode != 0)
				{
					return exitCode;
				}

				progressControl.ViewService.SetTitle("Installing Microsoft IIS (web server) URL Rewrite Module...");
				progressControl.ViewService.ReportUnmeasurable();

				await Task.Delay((int)TimeSpan.FromMilliseconds(100).TotalMilliseconds);


				exitCode = await exeInstallService.InstallInNewThreadAsync(exePath);

				try
				{
					File.Delete(exePath);
				}
				catch { }

				downloadService.ProgressChanged -= progressChangedEvent;

				return exitCode;
			}
			catch(Exception e)
			{
				LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
			}
			finally
			{
				// Runs on every exit path, including the early uninstall return and exceptions.
				// Removing a handler that was already removed has no effect.
				downloadService.ProgressChanged -= progressChangedEvent;
			}

			return -1;
		}
		/// <summary>
		/// Converts byte counts to megabytes for the label: 5,242,880 of 10,485,760 bytes shows
		/// "5.0 MB / 10.0 MB". With the #.0 format, a value under one megabyte prints without a
		/// leading zero, for example ".5 MB".
		/// </summary>
		static void OnProgressChanged(ProgressControl progressControl, DataModels.DownloadProgress e)
		{
			var receivedMB = e.BytesReceived / 1024.0 / 1024.0;
			var totalMB = e.TotalBytesToReceive / 1024.0 / 1024.0;

			progressControl.ViewService.Report(e.Percentage, $"{receivedMB:#.0} MB / {totalMB:#.0} MB");
		}
	}
}
