using Brivitro.Web.Installer.Base;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.ResetRepositoryConnectionSummary;

/// <summary>The last page of a repository connection reset.</summary>
public class ResetRepositoryConnectionSummaryControl : InstallerStepControl
{
    private readonly Label messageLabel;
    private readonly SimpleButton closeButton;

    public ResetRepositoryConnectionSummaryControl(ResetRepositoryConnectionSummaryControlService viewService)
    {
        ViewService = viewService;
        Title = "The repository connection is reset";
        messageLabel = AddText("The portal's repository connection has been cleared. The portal asks for its repository on the next sign-in.");
        messageLabel.Height = 80;
        closeButton = AddButton("Close", (s, e) => ViewService.Close());
        AddButton("Open Brivitro Portal", (s, e) => ViewService.OpenApp());
        ViewService.AppUrlChanged += (s, url) => messageLabel.Text = $"The portal's repository connection has been cleared.{Environment.NewLine}Open {url} to connect it to a repository again.";
    }

    public ResetRepositoryConnectionSummaryControlService ViewService { get; }

    public string Message => messageLabel.Text;

    public void AfterNavigated() => closeButton.Focus();
}

public class ResetRepositoryConnectionSummaryControlService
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
