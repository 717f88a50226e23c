using Brivitro.Web.Installer.Base;
using Brivitro.Web.Installer.Interfaces;
using Brivitro.Web.Installer.Tools;
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.SelectInstance;

/// <summary>The page where the user chooses the default location or a folder of their own for the instance.</summary>
public class SelectInstanceControl : InstallerStepControl
{
    private readonly Label descriptionLabel;
    private readonly SimpleButton defaultButton;

    public SelectInstanceControl(SelectInstanceControlService viewService)
    {
        ViewService = viewService;
        descriptionLabel = AddText(string.Empty);
        defaultButton = AddButton("Default location", (s, e) =>
        {
            // Nothing happens while ChosenActionType is null. ReportSuccess is raised only when
            // UseDefault returns true; otherwise the page stays.
            if (ChosenActionType is { } action && ViewService.UseDefault(action))
            {
                ViewService.ReportSuccess();
            }
        });
        AddButton("Choose folder...", (s, e) =>
        {
            // Same rule as the default button: no action means no effect, and success is reported
            // only when SelectCustom returns true.
            if (ChosenActionType is { } action && ViewService.SelectCustom(action))
            {
                ViewService.ReportSuccess();
            }
        });
        AddButton("Back", (s, e) => ViewService.Back());
    }

    public SelectInstanceControlService ViewService { get; }

    /// <summary>
    /// Set this before calling SetLabels and SetButtons, and before the buttons are used.
    /// </summary>
    public IInstallerTask.ActionType? ChosenActionType { get; set; }

    public void SetLabels()
    {
        // A null action, or any action other than Install, gets the "where is it installed"
        // wording.
        if (ChosenActionType == IInstallerTask.ActionType.Install)
        {
            Title = "Where do you want to install Brivitro Portal?";
            descriptionLabel.Text = $"The default location is {PathInstallationTool.DefaultInstallationPath}. A folder of your own gets a \"{Properties.Settings.Default.AppDataDir}\" folder inside it.";
        }
        else
        {
            Title = "Where is Brivitro Portal installed?";
            descriptionLabel.Text = "Choose the default instance, or the folder where the instance is installed.";
        }
    }

    /// <summary>The default location is offered for an install, and for other jobs only when an instance is there.</summary>
    public void SetButtons()
    {
        // This is evaluated when called, so it must be called again if the default instance
        // appears or goes away.
        defaultButton.Enabled = ChosenActionType == IInstallerTask.ActionType.Install || PathInstallationTool.IsDefaultInstanceInstalled();
    }
}
