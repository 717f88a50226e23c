using Brivitro.Web.Installer.Base;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.UninstallSummary;

/// <summary>The last page of an uninstall.</summary>
public class UninstallSummaryControl : InstallerStepControl
{
    private readonly Label messageLabel;
    private readonly SimpleButton closeButton;

    public UninstallSummaryControl(UninstallSummaryControlService viewService)
    {
        ViewService = viewService;
        Title = "Brivitro Portal is uninstalled";
        messageLabel = AddText("Brivitro Portal has been removed: its site, its application pool and its files.");
        // The fixed height leaves room for a message longer than one line.
        messageLabel.Height = 80;
        // Kept so AfterNavigated can focus Close.
        closeButton = AddButton("Close", (s, e) => ViewService.Close());
    }

    public UninstallSummaryControlService ViewService { get; }

    public string Message => messageLabel.Text;

    public void AfterNavigated() => closeButton.Focus();
}

/// <summary>
/// Close raises Closed. With no subscriber, nothing happens.
/// </summary>
public class UninstallSummaryControlService
{
    public event EventHandler Closed;

    public void Close() => Closed?.Invoke(this, EventArgs.Empty);
}
