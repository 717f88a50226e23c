using Brivitro.Web.Installer.Interfaces.DataModels;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Interfaces;

/// <summary>
/// One step of the installer. The Installer runs a task only when the chosen action (or the action chosen by a
/// reference task) is in RunOnlyWhenActionIn; null means every action.
/// </summary>
public interface IInstallerTask
{
    /// <summary>
    /// The user's jobs (Install, Upgrade, Uninstall, Configure, chosen first) and the follow-up actions chosen by the
    /// reference tasks: VerifyFeaturesTask (OnlineInstall, OfflineInstall, OnlineUpgrade, RecheckFeatures, None) and
    /// ChooseConfigurationActionTask (ClearConnectionStringInApiConfig, ChangeApiUrlInUIConfig).
    /// </summary>
    public enum ActionType
    {
        None,
        Install,
        Upgrade,
        Uninstall,
        Configure,
        OnlineInstall,
        OfflineInstall,
        OnlineUpgrade,
        RecheckFeatures,
        ClearConnectionStringInApiConfig,
        ChangeApiUrlInUIConfig
    }

    Installer.Cancellable IsCancellable { get; }

    ActionType[] RunOnlyWhenActionIn();

    Task RevertAsync(IInstallerTasksResultsContainerReadOnly tasksResults);

    Task<InstallerTaskResult> RunAsync(IInstallerTasksResultsContainerReadOnly tasksResults);
}
