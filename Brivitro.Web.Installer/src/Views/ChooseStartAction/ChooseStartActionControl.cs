/*
 * Shows the start page with four buttons, each forwarding its click to the matching service
 * method, which raises one event per job. A click first disables all four buttons and only then
 * runs the action, so a second click cannot start a second job. RefreshButtons must be called to
 * enable them again when the page is shown anew.
 */
using Brivitro.Web.Installer.Base;
using DevExpress.XtraEditors;
using System;

namespace Brivitro.Web.Installer.Views.ChooseStartAction;

/// <summary>The page where the user picks the job: install a new instance, or upgrade, configure or uninstall one.</summary>
public class ChooseStartActionControl : InstallerStepControl
{
    /// <summary>
    /// Keeps the four buttons so that Choose and RefreshButtons can switch them all together.
    /// </summary>
    private readonly SimpleButton[] buttons;

    public ChooseStartActionControl(ChooseStartActionControlService viewService)
    {
        ViewService = viewService;
        Title = "What do you want to do?";
        AddText("Install a new Brivitro Portal instance on this machine's Microsoft IIS (web server), or upgrade, configure or uninstall an instance installed before.");
        buttons = new[]
        {
            AddButton("Uninstall", (s, e) => Choose(ViewService.Uninstall)),
            AddButton("Configure", (s, e) => Choose(ViewService.Configure)),
            AddButton("Upgrade", (s, e) => Choose(ViewService.Upgrade)),
            AddButton("Install", (s, e) => Choose(ViewService.Install)),
        };
    }

    public ChooseStartActionControlService ViewService { get; }

    /// <summary>Enables the buttons again; a choice disables them so that a second click cannot count.</summary>
    public void RefreshButtons()
    {
        foreach (var button in buttons)
        {
            button.Enabled = true;
        }
    }

    private void Choose(Action action)
    {
        foreach (var button in buttons)
        {
            button.Enabled = false;
        }
        // The action runs synchronously within the click and raises the service's event; if
        // nothing listens, nothing happens and the buttons stay disabled.
        action();
    }
}

public class ChooseStartActionControlService
{
    public event EventHandler InstallAction;
    public event EventHandler UpgradeAction;
    public event EventHandler ConfigureAction;
    public event EventHandler UninstallAction;

    public void Install() => InstallAction?.Invoke(this, EventArgs.Empty);
    public void Upgrade() => UpgradeAction?.Invoke(this, EventArgs.Empty);
    public void Configure() => ConfigureAction?.Invoke(this, EventArgs.Empty);
    public void Uninstall() => UninstallAction?.Invoke(this, EventArgs.Empty);
}
