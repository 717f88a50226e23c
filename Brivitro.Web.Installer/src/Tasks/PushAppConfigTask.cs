/*
 * For the Upgrade action, reads the current API configuration as a JSON object and the UI
 * configuration as key-value pairs. It returns both in a successful result Model, so tasks that
 * run later can read them from the shared results. Nothing is changed on disk, so RevertAsync has
 * nothing to undo.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks
{
    class PushAppConfigTask : BaseTask
    {
        public PushAppConfigTask()
        {
        }

        override public Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            return Task.CompletedTask;
        }

        override public Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            JObject apiConfig = ConfigFilesManager.GetApiConfig();
            Dictionary<string, string> uiConfig = ConfigFilesManager.GetUiConfig();
            return Task.FromResult(InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success, new Model(apiConfig, uiConfig)));
        }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            return new IInstallerTask.ActionType[] { IInstallerTask.ActionType.Upgrade };
        }

        /// <summary>
        /// Holds the two configurations that were passed in; both properties are read-only after
        /// construction.
        /// </summary>
        public class Model : IInstallerTaskResultModel
        {
            public Model(JObject apiConfig, Dictionary<string, string> uiConfig)
            {
                ApiConfig = apiConfig;
                UiConfig = uiConfig;
            }

            public JObject ApiConfig { get; }
            public Dictionary<string, string> UiConfig { get; }
        }
    }
}
