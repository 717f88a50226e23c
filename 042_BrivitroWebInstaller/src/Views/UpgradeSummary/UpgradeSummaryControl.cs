using Brivitro.Web.Installer.Base;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.UpgradeSummary;

/// <summary>The last page of an upgrade: the portal's address and new version.</summary>
public class UpgradeSummaryControl : InstallerStepControl
{
    private readonly Label messageLabel;
    private readonly SimpleButton closeButton;

    public UpgradeSummaryControl(UpgradeSummaryControlService viewService)
    {
        ViewService = viewService;
        Title = "Brivitro Portal is upgraded";
        messageLabel = AddText("Brivitro Portal has been upgraded.");
        messageLabel.Height = 80;
        closeButton = AddButton("Close", (s, e) => ViewService.Close());
        AddButton("Open Brivitro Portal", (s, e) => ViewService.OpenApp());
        ViewService.AppUrlChanged += (s, url) => messageLabel.Text = $"Brivitro Portal has been upgraded to version {ViewService.AppVersion}.{Environment.NewLine}It is available at {url}";
        ViewService.AppVersionChanged += (s, version) => messageLabel.Text = $"Brivitro Portal has been upgraded to version {version}.{Environment.NewLine}It is available at {ViewService.AppUrl}";
    }

    public UpgradeSummaryControlService ViewService { get; }

    public string Message => messageLabel.Text;

    public void AfterNavigated() => closeButton.Focus();
}

public class UpgradeSummaryControlService
{
    public event EventHandler Closed;
    public event EventHandler OpenAppRequested;
    public event EventHandler<string> AppUrlChanged;
    public event EventHandler<string> AppVersionChanged;

    public string AppUrl { get; private set; }

    public string AppVersion { get; private set; }

    public void SetAppUrl(string url)
    {
        AppUrl = url;
        AppUrlChanged?.Invoke(this, url);
    }

    public void SetAppVersion(string version)
    {
        AppVersion = version;
        AppVersionChanged?.Invoke(this, version);
    }

    public void OpenApp() => OpenAppRequested?.Invoke(this, EventArgs.Empty);

    public void Close() => Closed?.Invoke(this, EventArgs.Empty);
}
