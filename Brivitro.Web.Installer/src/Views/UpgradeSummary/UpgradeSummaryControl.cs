using Brivitro.Web.Installer.Base;
using System;

namespace Brivitro.Web.Installer.Views.UpgradeSummary;

/// <summary>The last page of an upgrade: the portal's address and new version.</summary>
public class UpgradeSummaryControl : OpenAppSummaryControl
{
    public UpgradeSummaryControl(UpgradeSummaryControlService viewService)
        : base(viewService, "Brivitro Portal is upgraded", "Brivitro Portal has been upgraded.")
    {
        ViewService = viewService;
        // Each handler rebuilds the whole message from the other value held by the service, so
        // SetAppUrl and SetAppVersion can come in either order. A value not yet set shows as
        // empty.
        ViewService.AppUrlChanged += (s, url) => MessageLabel.Text = $"Brivitro Portal has been upgraded to version {ViewService.AppVersion}.{Environment.NewLine}It is available at {url}";
        ViewService.AppVersionChanged += (s, version) => MessageLabel.Text = $"Brivitro Portal has been upgraded to version {version}.{Environment.NewLine}It is available at {ViewService.AppUrl}";
    }

    public UpgradeSummaryControlService ViewService { get; }
}

public class UpgradeSummaryControlService : OpenAppSummaryControlService
{
    public event EventHandler<string> AppVersionChanged;

    public string AppVersion { get; private set; }

    public void SetAppVersion(string version)
    {
        // The version is stored before the event is raised, so a handler that reads AppVersion
        // sees the new value.
        AppVersion = version;
        AppVersionChanged?.Invoke(this, version);
    }
}
