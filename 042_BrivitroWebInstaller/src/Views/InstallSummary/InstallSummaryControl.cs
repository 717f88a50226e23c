using Brivitro.Web.Installer.Base;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.InstallSummary;

/// <summary>The last page of an install: where the portal is reachable.</summary>
public class InstallSummaryControl : InstallerStepControl
{
    private readonly Label messageLabel;
    private readonly SimpleButton closeButton;

    public InstallSummaryControl(InstallSummaryControlService viewService)
    {
        ViewService = viewService;
        Title = "Brivitro Portal is installed";
        messageLabel = AddText("Brivitro Portal has been installed.");
        messageLabel.Height = 80;
        closeButton = AddButton("Close", (s, e) => ViewService.Close());
        AddButton("Open Brivitro Portal", (s, e) => ViewService.OpenApp());
        ViewService.AppUrlChanged += (s, url) => messageLabel.Text = $"Brivitro Portal has been installed.{Environment.NewLine}It is available at {url}";
    }

    public InstallSummaryControlService ViewService { get; }

    public string Message => messageLabel.Text;

    public void AfterNavigated() => closeButton.Focus();
}

public class InstallSummaryControlService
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
