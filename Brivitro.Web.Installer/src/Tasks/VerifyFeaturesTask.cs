/*
 * For install and upgrade, checks the .NET Core runtime and module, URL Rewrite and the required
 * IIS features, returning Skip when all are present. Otherwise it fills the missing-features view.
 * It then either starts download-and-install directly or shows the view and waits on canContinue,
 * which MissingFeaturesInstallMethodChosen sets. A RecheckFeatures choice repeats the checks. DISM
 * is initialized once, a session is opened and closed on every pass, and Shutdown runs on exit.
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
using Microsoft.Dism;
using Brivitro.Web.Installer.Properties;
using Microsoft.Web.Administration;
using Serilog;
using Brivitro.Web.Installer.Tools;
using static Microsoft.VisualStudio.Threading.AsyncReaderWriterLock;
using Microsoft.VisualStudio.Threading;
using System.Reflection;
using Brivitro.Web.Installer.Views.MissingFeatures;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Tasks
{
	class VerifyFeaturesTask : BaseTask
	{
		private ServerManager           serverManager;
		private AsyncAutoResetEvent     canContinue;
		public  MainFormService        MainFormService        { get; }
		public  ProgressControl        ProgressControl        { get; }
		public  MissingFeaturesControlNew MissingFeaturesControl { get; }
		/// <summary>
		/// Null until a choice arrives through InstallAction. It is reset at the start of each pass
		/// and on revert.
		/// </summary>
		public  IInstallerTask.ActionType? SelectedAction { get; private set; }
		public override Installer.Cancellable IsCancellable => Installer.Cancellable.WithoutReverting;
		public bool TaskRunAfterFeatureInstallationFailed { get; set; }
		/// <summary>
		/// Reads Action from ChooseStartActionTask's stored result, so that task must have stored
		/// an IInstallerChooseTaskResultModel before this is read.
		/// </summary>
		public IInstallerTask.ActionType StartAction
		{
			get
			{
				var startActionTask = typeof(ChooseStartActionTask);
				return (MainFormService.Installer.TasksResults.Get(startActionTask).Model as IInstallerChooseTaskResultModel).Action;
			}
		}

		public VerifyFeaturesTask(MainFormService mainFormService, ProgressControl progressControl,  MissingFeaturesControlNew missingFeaturesControl)
		{
			this.canContinue     = new AsyncAutoResetEvent();
			this.MainFormService = mainFormService;
			this.ProgressControl = progressControl;
			this.MissingFeaturesControl = missingFeaturesControl;
		}

		public override IInstallerTask.ActionType[] RunOnlyWhenActionIn() => new IInstallerTask.ActionType[]
																			 {
																				 IInstallerTask.ActionType.Install,
																				 IInstallerTask.ActionType.Upgrade
																			 };

		public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			canContinue    = new AsyncAutoResetEvent();
			serverManager  = new ServerManager();
			SelectedAction = null;

			return Task.CompletedTask;
		}

		/// <summary>
		/// Carries the chosen action as the model of the Success result.
		/// </summary>
		public class Model : IInstallerChooseTaskResultModel
		{
			public Model(IInstallerTask.ActionType action)
			{
				Action = action;
			}

			public IInstallerTask.ActionType Action { get; }
		}

		public override async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
		{
			try
			{
				var dismInitialized = false;
				while(true)
				{
					NETFeatures.ClearRuntimes();

					// Each pass starts with a new event, a new ServerManager and no choice, so no
					// signal or IIS state from a previous pass carries over.
					canContinue    = new AsyncAutoResetEvent();
					serverManager  = new ServerManager();
					SelectedAction = null;
					MainFormService.SwitchControl(ProgressControl);
					ProgressControl.ViewService.SetTitle("Verifying .NET Core features...");

					var isRuntimeInstalled = await NETFeatures.IsCoreRuntimeInstalledAsync();
					var isModuleInstalled  = await NETFeatures.IsCoreModuleInstalledAsync();
					var isRewriteInstalled = IISFeatures.IsURLRewriteModuleInstalled();

					ProgressControl.ViewService.SetTitle("Verifying Microsoft IIS (web server) features...");

					if(!dismInitialized)
					{
						DismApi.Initialize(DismLogLevel.LogErrors);
						dismInitialized = true;
					}
					var session = DismApi.OpenOnlineSession();
					try
					{
						var notInstalled = await Task.Run(() => IISFeatures.GetNotInstalledRequiredFeatures(session));
						var isCorePresentInIis = IISFeatures.IsCoreModuleInstalledInIIS(serverManager, session);
						var isRewritePresentInIis = IISFeatures.IsURLRewriteInstalledInIIS(serverManager, session);
						// Every check must be exactly true. For example, a single entry in
						// notInstalled sends the flow on to the missing-features view.
						if(notInstalled.Count == 0 && isRuntimeInstalled == true && isModuleInstalled == true && isCorePresentInIis == true && isRewriteInstalled == true && isRewritePresentInIis == true)
						{
							return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Skip);
						}

						MissingFeaturesControl.ViewService.InstallAction +=
							MissingFeaturesInstallMethodChosen;
						await MissingFeaturesControl.SetParametersAsync(StartAction, isRuntimeInstalled, isModuleInstalled, isCorePresentInIis, isRewriteInstalled, isRewritePresentInIis, notInstalled);	
						// Install starts automatically only when this is not a rerun after a
						// failed feature install and the internet check succeeds; otherwise the
						// view is shown and the loop waits. Nothing is awaited on the automatic
						// branch, so the checks below see SelectedAction as set by any
						// InstallAction raised during DownloadAndInstall.
						if(!TaskRunAfterFeatureInstallationFailed && HttpClientExtensions.PingInternetConnection())
						{
							MissingFeaturesControl.ViewService.DownloadAndInstall();
						}
						else
						{							

							MainFormService.SwitchControl(MissingFeaturesControl);
							MissingFeaturesControl.AfterNavigating();
							
							await canContinue.WaitAsync();
						}

						// Each pass adds the handler, so removing it here keeps one handler per
						// pass.
						MissingFeaturesControl.ViewService.InstallAction -=
							MissingFeaturesInstallMethodChosen;
						MainFormService.SwitchControl(ProgressControl);
						// RecheckFeatures restarts the loop, and the finally still closes this
						// pass's session first. None gives Skip; any other action leaves the loop
						// and ends in Success.
						if(SelectedAction == IInstallerTask.ActionType.RecheckFeatures)
						{
							continue;
						}
						if(SelectedAction == IInstallerTask.ActionType.None)
						{
							return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Skip);
						}
						break;
					}
					catch(Exception e)
					{
						LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
						throw;
					}
					finally
					{
						try
						{
							DismApi.CloseSession(session);
						}
						catch //session could be already closed
						{
						}
					}
				}
			}
			catch(DismRebootRequiredException e)
			{
				// A pending reboot from earlier DISM changes is the only exception turned into a
				// Fail result. Other exceptions are logged by the inner catch and rethrown.
				LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
				return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Fail, new InstallerTaskFailModel("Some changes to Microsoft IIS (web server) which requires system restart has been applied, but system has not been restarted till now. Please restart system and retry installation. You must perform this operation manually, we recommend to do this during off-peak hours.", e));
			}
			finally
			{
				// Shutdown pairs with the Initialize done on the first pass and runs only once, however
				// many passes there were.
				DismApi.Shutdown();
			}

			return InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success, new Model((IInstallerTask.ActionType)SelectedAction));
		}

		/// <summary>
		/// Only the action is kept and the StatusCode part is ignored. Set releases the wait in
		/// RunAsync.
		/// </summary>
		private void MissingFeaturesInstallMethodChosen(object sender, (IInstallerTask.ActionType Action, InstallerTaskResult.StatusCode StatusCode) e)
		{
			SelectedAction = e.Action;
			canContinue.Set();
		}
	}
}
