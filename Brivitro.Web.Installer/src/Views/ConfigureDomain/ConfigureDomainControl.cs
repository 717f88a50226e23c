/*
 * Lets the user choose an access mode (localhost or a typed domain/IP) and a port (the mode's
 * default or a custom one), shows the resulting address, and on accept checks host and port before
 * passing them to ViewService.TryConnectAsync. The selectedAccessMode and selectedPort fields hold
 * the choice; the radio and text handlers update them and call UpdateUI, which rebuilds the port
 * text and address through GetPort and GetHost. Accept runs from the button or from Enter in
 * either text box. Problems show on a DXErrorProvider and are cleared when the related value or
 * radio changes.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DXErrorProvider = DevExpress.XtraEditors.DXErrorProvider;
using Brivitro.Web.Installer.Tools;
using static Brivitro.Web.Installer.Tools.Helpers;
using Settings = Brivitro.Web.Installer.Properties.Settings;

namespace Brivitro.Web.Installer.Views.ConfigureDomain;

using Settings = Brivitro.Web.Installer.Properties.Settings;
using Helpers = Brivitro.Web.Installer.Tools.Helpers;

public partial class ConfigureDomainControl : XtraUserControl
{
    private readonly DXErrorProvider.DXErrorProvider dxErrorProvider;
    /// <summary>
    /// Starts at the enum's default value; OnLoad reads both fields to decide which radio in each
    /// group is checked first.
    /// </summary>
    private AccessMode selectedAccessMode;
    private Port selectedPort;
    public ConfigureDomainControlService ViewService { get; }

    public ConfigureDomainControl(ConfigureDomainControlService viewService)
    {
        InitializeComponent();
        this.ViewService = viewService;
        dxErrorProvider = new DXErrorProvider.DXErrorProvider();

        // Clears the domain error as soon as the user edits, so a stale "cannot be empty" mark
        // does not linger.
        DomainTextEdit.EditValueChanging += (s, e) =>
        {
            dxErrorProvider.SetError(DomainTextEdit, null);
        };
        DomainTextEdit.KeyPress += AcceptOnEnter;
        PortTextBox.EditValueChanging += PortTextBoxEditValueChanging;
        PortTextBox.KeyPress += AcceptOnEnter;
    }

    private async void AcceptOnEnter(object sender, KeyPressEventArgs e)
    {
        if (e.KeyChar == (char)Keys.Enter)
        {
            await AcceptAsync();
        }
    }

    private void PortTextBoxEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {
        dxErrorProvider.SetError(CustomPortCheckEdit, null);
        // Only a warning: a numeric value the service reports as restricted is still accepted, and
        // text that does not parse gets no warning.
        if(int.TryParse(e.NewValue?.ToString(), out var intValue) && ViewService.CheckIfPortRestricted(intValue))
        {
            dxErrorProvider.SetError(CustomPortCheckEdit, "This port is considered unsafe by some browsers.", DXErrorProvider.ErrorType.Warning);
        }
    }

    public void FocusAfterNavigation()
    {
        acceptSimpleButton.Focus();
    }

    private void OnLoad(object sender, EventArgs e)
    {
        // Setting Checked raises the CheckedChanged handlers, which rewrite the fields from the
        // radio state and call UpdateUI.
        LocalNetworkSettingsCheckEdit.Checked = selectedAccessMode == AccessMode.LocalNetwork;
        CustomSettingsCheckEdit.Checked = selectedAccessMode == AccessMode.Custom;
        DefaultPortCheckEdit.Checked = selectedPort == Port.Default;
        CustomPortCheckEdit.Checked = selectedPort == Port.Custom;
        DomainTextEdit.Text = Settings.Default.UiAppHost;
        UpdateUI();
    }

    private void UpdateUI()
    {
        DomainTextEditLayoutControlItem.Enabled = selectedAccessMode == AccessMode.Custom;
        DefaultPortCheckEdit.Text = $"Default ({Helpers.GetDefaultPort(selectedAccessMode)})";
        PortTextBoxLayoutControlItem.Enabled = selectedPort == Port.Custom;
        // With the default port chosen, the box always shows the mode's default; with a custom
        // port, the typed text is kept.
        PortTextBox.Text = selectedPort == Port.Default
            ? Helpers.GetDefaultPort(selectedAccessMode).ToString()
            : PortTextBox.Text;
        AddressTextBox.Text = Helpers.GetAddress(GetPort(), GetHost());
    }

    private int GetPort()
    {
        // Falls back to the mode's default when the port is not custom, not an integer, or outside
        // PORT_MIN_NUMBER..PORT_MAX_NUMBER; for example, custom text "abc" yields the default
        // port.
        if (selectedPort == Port.Custom
            && int.TryParse(PortTextBox.Text, out var result)
            && result >= Helpers.PORT_MIN_NUMBER
            && result <= Helpers.PORT_MAX_NUMBER)
        {
            return result;
        }
        else
        {
            return Helpers.GetDefaultPort(selectedAccessMode);
        }
    }

    private string GetHost()
    {
        // Only custom mode can yield an empty host, which AcceptAsync rejects.
        return selectedAccessMode == AccessMode.LocalNetwork
            ? "localhost"
            : DomainTextEdit.Text;
    }

    private async void acceptSimpleButton_Click(object sender, EventArgs e)
    {
        await AcceptAsync();
    }

    private async Task AcceptAsync()
    {
        try
        {
            // Disabled while the checks and connect call run so a second click or Enter cannot
            // start another attempt; the finally block re-enables it on every exit, early returns
            // included.
            acceptSimpleButton.Enabled = false;

            if (string.IsNullOrWhiteSpace(GetHost()))
            {
                dxErrorProvider.SetError(DomainTextEdit, "The domain/IP address cannot be empty.");
                DomainTextEdit.Focus();
                return;
            }

            if (ViewService.CheckIfPortTaken(GetPort()))
            {
                // Puts the error on whichever port radio is selected, so it appears next to the
                // user's choice.
                var control = DefaultPortCheckEdit.Checked ? DefaultPortCheckEdit : CustomPortCheckEdit;
                dxErrorProvider.SetError(control, "This port is already taken by another IIS Web site.");
                control.Focus();
                return;
            }
            await ViewService.TryConnectAsync(GetHost(), GetPort());
        }
        catch (FormatException ex)
        {
            // A FormatException from the checks or the connect call is logged and shown as a
            // warning; other exceptions are not caught here.
            LoggerTool.LogException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
            XtraMessageBox.AllowHtmlText = false;
            XtraMessageBox.Show(ex.Message, "Invalid port number.", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return;
        }
        finally
        {
            acceptSimpleButton.Enabled = true;
        }
    }

    private void OnAccessModeChanged(object sender, EventArgs e)
    {
        if (LocalNetworkSettingsCheckEdit.Checked)
        {
            selectedAccessMode = AccessMode.LocalNetwork;
        }
        else
        {
            selectedAccessMode = AccessMode.Custom;
        }
        UpdateUI();
    }

    private void OnPortChanged(object sender, EventArgs e)
    {
        dxErrorProvider.SetError(CustomPortCheckEdit,null);
        dxErrorProvider.SetError(DefaultPortCheckEdit,null);
        if (DefaultPortCheckEdit.Checked)
        {
            selectedPort = Port.Default;
        }
        else
        {
            selectedPort = Port.Custom;
        }
        UpdateUI();
    }

    private void DomainChanged(object sender, EventArgs e)
    {
        UpdateUI();
    }

    private void PortChanged(object sender, EventArgs e)
    {
        UpdateUI();
    }

    private void onHyperlinkClick(object sender, HyperlinkClickEventArgs e)
    {
        // UseShellExecute lets the shell open the link with the default handler.
        System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Link)
        {
            UseShellExecute = true
        });
    }

    private void PortTextBox_Leave(object sender, EventArgs e)
    {
        const string message = "A port number must be within {0} to {1} range.\r\n" +
                               "Port has been changed to the default.";

        // Reverts when the text is not exactly the port GetPort accepted; for example, "080"
        // parses to 80, "80" differs from "080", so the default radio is checked, and
        // OnPortChanged then overwrites the text.
        if (GetPort().ToString() != PortTextBox.Text)
        {
            DefaultPortCheckEdit.Checked = true;
            XtraMessageBox.Show(string.Format(message, Helpers.PORT_MIN_NUMBER, Helpers.PORT_MAX_NUMBER), "Invalid port number", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
    }

    private void backSimpleButton_Click(object sender, EventArgs e)
    {
        ViewService.Back();
    }
}
