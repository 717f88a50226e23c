/*
 * Merges the API and UI settings held in PushAppConfigTask's result model back into the
 * configuration files through ConfigFilesManager, for the Upgrade action. It reads that model from
 * the shared results container, so PushAppConfigTask must have run earlier in the same sequence.
 * Revert does nothing.
 */
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Tasks
{
	class PopAppConfigTask : BaseTask
    {
        public override Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            return Task.CompletedTask;
        }

        public override Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults)
        {
            var model = tasksResults.Get(typeof(PushAppConfigTask)).Model as PushAppConfigTask.Model;
            ConfigFilesManager.MergeApiConfig(model.ApiConfig);
            ConfigFilesManager.MergeUiConfig(model.UiConfig);
            return Task.FromResult(InstallerTaskResult.Get(InstallerTaskResult.StatusCode.Success));
        }

        public override IInstallerTask.ActionType[] RunOnlyWhenActionIn()
        {
            return new IInstallerTask.ActionType[] {
                IInstallerTask.ActionType.Upgrade
            };
        }
    }
}
