using Brivitro.Web.Installer.Interfaces.DataModels;
using System;
using static Brivitro.Web.Installer.Interfaces.IInstallerTask;

namespace Brivitro.Web.Installer.Views.MissingFeatures;

/// <summary>
/// The choices on the missing-features page: download and install the components (online install or upgrade),
/// check again, or go on without them (then the feature tasks are skipped).
/// </summary>
public class MissingFeaturesControlService
{
    private ActionType onlineAction = ActionType.OnlineInstall;

    public event EventHandler<(ActionType Action, InstallerTaskResult.StatusCode StatusCode)> InstallAction;

    /// <summary>Sets which job the download-and-install choice continues: an install or an upgrade.</summary>
    public void InitActions(ActionType startAction)
    {
        onlineAction = startAction == ActionType.Upgrade ? ActionType.OnlineUpgrade : ActionType.OnlineInstall;
    }

    public void DownloadAndInstall() => InstallAction?.Invoke(this, (onlineAction, InstallerTaskResult.StatusCode.Success));

    public void Recheck() => InstallAction?.Invoke(this, (ActionType.RecheckFeatures, InstallerTaskResult.StatusCode.Success));

    public void Skip() => InstallAction?.Invoke(this, (ActionType.None, InstallerTaskResult.StatusCode.Skip));
}

/// <summary>One row of the missing-features grid (HTML markup in Status and DownloadLink).</summary>
public class ComponentMissing
{
    public string ComponentName { get; set; }

    public string Status { get; set; }

    public string DownloadLink { get; set; }
}
