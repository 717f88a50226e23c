using Brivitro.Web.Installer.Base;
using Brivitro.Web.Installer.Interfaces.DataModels;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.UpgradeWarning;

/// <summary>Shows the warning that comes with this version (Resources.UpgradeWarning) before an upgrade.</summary>
public class ShowUpgradeWarningControl : InstallerStepControl
{
    private readonly SimpleButton continueButton;

    public ShowUpgradeWarningControl(ShowUpgradeWarningControlService viewService)
    {
        ViewService = viewService;
        Title = "Before you upgrade";
        // A null resource is shown as an empty box.
        var text = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical, Text = Properties.Resources.UpgradeWarning ?? string.Empty };
        Body.Controls.Add(text);
        continueButton = AddButton("Continue", (s, e) => ViewService.Accept());
        AddButton("Back", (s, e) => ViewService.Back());
    }

    public ShowUpgradeWarningControlService ViewService { get; }

    /// <summary>
    /// A warning made only of whitespace counts as empty.
    /// </summary>
    public bool IsWarningEmpty() => string.IsNullOrWhiteSpace(Properties.Resources.UpgradeWarning);

    public void AfterNavigating() => continueButton.Focus();
}

public class ShowUpgradeWarningControlService
{
    public event EventHandler<InstallerTaskResult.StatusCode> Accepted;

    public void Accept() => Accepted?.Invoke(this, InstallerTaskResult.StatusCode.Success);

    /// <summary>
    /// Back goes through the same Accepted event with StatusCode.Back, so subscribers must check
    /// the code.
    /// </summary>
    public void Back() => Accepted?.Invoke(this, InstallerTaskResult.StatusCode.Back);
}
