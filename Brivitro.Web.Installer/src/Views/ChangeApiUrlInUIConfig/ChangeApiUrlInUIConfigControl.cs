using Brivitro.Web.Installer.Base;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Services;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.ChangeApiUrlInUIConfig;

/// <summary>The page where the user edits the API address written in the UI's index.html.</summary>
public class ChangeApiUrlInUIConfigControl : InstallerStepControl
{
    private readonly TextBox apiUrlTextBox;
    private readonly Label errorLabel;

    public ChangeApiUrlInUIConfigControl(ChangeApiUrlInUIConfigControlService viewService)
    {
        ViewService = viewService;
        Title = "Change the API address";
        AddText("The address the portal's web pages use to reach its API: a path on the portal's own site (for example /api/) or a full URL.");
        apiUrlTextBox = new TextBox { Dock = DockStyle.Top, Width = 400 };
        Body.Controls.Add(apiUrlTextBox);
        apiUrlTextBox.BringToFront();
        // The reason a Save is refused shows under the box (an error icon beside a full-width box falls outside the page).
        errorLabel = AddText(string.Empty);
        errorLabel.ForeColor = System.Drawing.Color.Red;
        AddButton("Save", (s, e) => errorLabel.Text = ViewService.Save(apiUrlTextBox.Text) ?? string.Empty);
        AddButton("Back", (s, e) => ViewService.Back());
    }

    public ChangeApiUrlInUIConfigControlService ViewService { get; }

    public string ApiUrl
    {
        get => apiUrlTextBox.Text;
        set => apiUrlTextBox.Text = value;
    }

    /// <summary>Shows the address the instance uses now.</summary>
    public void LoadCurrentValue()
    {
        ApiUrl = ViewService.GetCurrentValue();
    }
}

public class ChangeApiUrlInUIConfigControlService
{
    public event EventHandler<InstallerTaskResult.StatusCode> ChangingResult;

    public string GetCurrentValue()
    {
        return ConfigFilesManager.GetUiConfig().TryGetValue(ConfigFilesManager.API_URL_CONFIG, out var value) ? value : string.Empty;
    }

    /// <summary>Writes the address and goes on; returns the reason when the address is refused (nothing is written).</summary>
    public string Save(string apiUrl)
    {
        var value = apiUrl?.Trim();
        if (string.IsNullOrEmpty(value))
        {
            return "The API address cannot be empty.";
        }
        if (value.Contains("\"") || !(value.StartsWith("/") || Uri.IsWellFormedUriString(value, UriKind.Absolute)))
        {
            return "The API address must be a path starting with / or a full URL.";
        }
        ConfigFilesManager.SetUiConfig(ConfigFilesManager.API_URL_CONFIG, value);
        ChangingResult?.Invoke(this, InstallerTaskResult.StatusCode.Success);
        return null;
    }

    public void Back() => ChangingResult?.Invoke(this, InstallerTaskResult.StatusCode.Back);
}
