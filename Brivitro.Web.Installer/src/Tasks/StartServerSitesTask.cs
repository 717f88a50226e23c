/*
 * Starts the configured IIS site for the Install, Upgrade and clear-connection-string actions,
 * behind a progress view held on screen for at least the configured delay. The worker saves the
 * installer settings first and then tries to start the site. On success it returns a Model with
 * IsStarted true. Any exception from the start is logged and shown to the user as a warning, and
 * the task returns Skip with IsStarted false.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using Brivitro.Web.Installer.Views.Main;
using Brivitro.Web.Installer.Views.Progress;
using DevExpress.XtraEditors;
using System;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Tasks
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
    class StartServerSitesTask : BaseTask
    {
        public MainFormService MainFormService { get; }
        public ProgressControl ProgressControl { get; }
        public ServerSitesManager ServerSitesManager { get; }

        public StartServerSitesTask(MainFormService mainFormService, ProgressControl progressControl, ServerSitesManager serverSitesManager)
        {
            MainFormService = mainFormService;
            ProgressControl = progressControl;
            ServerSitesManager = serverSitesManager;
        }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            return new IInstallerTask.ActionType[] { IInstallerTask.ActionType.Install, IInstallerTask.ActionType.Upgrade, IInstallerTask.ActionType.ClearConnectionStringInApiConfig };
        }

        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            return Task.CompletedTask;
        }

        override public async Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            // RunWorkerAsync is not async, so anything it throws before its try block is raised
            // directly by this call rather than through the returned task.
            var worker = RunWorkerAsync();
            // wait for two so the pointer doesn't have been moving like crazy
            await Task.WhenAll(worker, Task.Delay(Settings.Default.BlinkingEffectDelay));
            return await worker;
        }


        /// <summary>
        /// Runs synchronously on the caller's thread and wraps its result with Task.FromResult.
        /// </summary>
        private Task<InstallerTaskResult> RunWorkerAsync()
        {
            MainFormService.SwitchControl(ProgressControl);
            ProgressControl.ViewService.SetTitle($"Starting site {Settings.Default.AppName}...");
            ProgressControl.ViewService.ReportUnmeasurable();

            // The settings are saved before the start attempt, so they are written even when
            // starting the site fails.
            ConfigFilesManager.SaveInstallerSettings();
            try
            {
                ServerSitesManager.TryStart(Settings.Default.AppName);

                return Task.FromResult(InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success, new Model(true)));
            }
            catch (Exception e)
            {
                LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
                // Enables HTML so the br tags in the message render as line breaks.
                XtraMessageBox.AllowHtmlText = true;
                XtraMessageBox.Show("Couldn't start application, probably given host-port pair is occupied by another process.<br><br>Start application manually in IIS Manager after installation.", "Application startup", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // A failed start is reported as Skip with a Model rather than thrown, so RunAsync
                // completes normally.
                return Task.FromResult(InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Skip, new Model(false)));
            }
        }

        /// <summary>
        /// Carries whether the site was started; the setter is private, so the value is fixed after
        /// construction.
        /// </summary>
        public class Model : IInstallerTaskResultModel
        {
            public Model(bool isStarted)
            {
                IsStarted = isStarted;
            }

            public bool IsStarted { get; private set; }
        }
    }
}
