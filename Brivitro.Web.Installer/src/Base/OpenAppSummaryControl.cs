using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Base;

/// <summary>
/// Common layout of the last pages that leave the portal in place: a message and the buttons to close the installer
/// or open the portal.
/// </summary>
public class OpenAppSummaryControl : InstallerStepControl
{
    private readonly SimpleButton closeButton;

    protected OpenAppSummaryControl(OpenAppSummaryControlService viewService, string title, string message)
    {
        Title = title;
        MessageLabel = AddText(message);
        MessageLabel.Height = 80;
        closeButton = AddButton("Close", (s, e) => viewService.Close());
        AddButton("Open Brivitro Portal", (s, e) => viewService.OpenApp());
    }

    protected Label MessageLabel { get; }

    public string Message => MessageLabel.Text;

    public void AfterNavigated() => closeButton.Focus();
}

/// <summary>What the tasks and the page of an <see cref="OpenAppSummaryControl"/> tell each other.</summary>
public class OpenAppSummaryControlService
{
    public event EventHandler Closed;
    public event EventHandler OpenAppRequested;
    public event EventHandler<string> AppUrlChanged;

    public string AppUrl { get; private set; }

    public void SetAppUrl(string url)
    {
        AppUrl = url;
        AppUrlChanged?.Invoke(this, url);
    }

    public void OpenApp() => OpenAppRequested?.Invoke(this, EventArgs.Empty);

    public void Close() => Closed?.Invoke(this, EventArgs.Empty);
}
