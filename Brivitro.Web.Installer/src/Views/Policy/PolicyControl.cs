/*
 * Shows a policy text in a read-only box, with Accept and Back buttons that both raise Accepted,
 * carrying Success or Back. The service turns HTML bytes into plain text, normalizes line endings
 * and raises PolicyChanged to fill the box.
 */
using Brivitro.Web.Installer.Base;
using Brivitro.Web.Installer.Interfaces.DataModels;
using DevExpress.XtraEditors;
using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.Policy;

/// <summary>Shows a policy or licence text (the privacy policy, the SQL Server Express terms) to accept before going on.</summary>
public class PolicyControl : InstallerStepControl
{
    private readonly TextBox policyTextBox;
    private readonly SimpleButton acceptButton;

    public PolicyControl(PolicyControlService viewService)
    {
        ViewService = viewService;
        Title = "Please read and accept";
        policyTextBox = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
        Body.Controls.Add(policyTextBox);
        acceptButton = AddButton("I accept", (s, e) => ViewService.Accept());
        AddButton("Back", (s, e) => ViewService.Back());
        ViewService.PolicyChanged += (s, text) => policyTextBox.Text = text;
    }

    public PolicyControlService ViewService { get; }

    public string PolicyText => policyTextBox.Text;

    public void FocusAfterNavigation() => acceptButton.Focus();
}

public class PolicyControlService
{
    public event EventHandler<InstallerTaskResult.StatusCode> Accepted;
    public event EventHandler<string> PolicyChanged;

    /// <summary>An HTML document (UTF-8), shown as its text.</summary>
    public void SetPolicy(byte[] html)
    {
        // A null array is read as empty, which gives an empty text.
        var text = Encoding.UTF8.GetString(html ?? new byte[0]);
        // Line breaks, paragraph ends and heading ends become new lines before the tags are
        // removed; for example, "a<br/>b" gives a and b on two lines.
        text = Regex.Replace(text, @"<(br|/p|/h\d)\s*/?>", Environment.NewLine, RegexOptions.IgnoreCase);
        // Every remaining tag is dropped; entities are decoded only after this, so an encoded
        // angle bracket survives as text.
        text = Regex.Replace(text, "<[^>]+>", string.Empty);
        SetPolicy(System.Net.WebUtility.HtmlDecode(text).Trim());
    }

    public void SetPolicy(string text)
    {
        // Turning CRLF into LF first, then every LF into the platform newline, keeps the CR of a
        // CRLF from being doubled.
        PolicyChanged?.Invoke(this, (text ?? string.Empty).Replace("\r\n", "\n").Replace("\n", Environment.NewLine));
    }

    public void Accept() => Accepted?.Invoke(this, InstallerTaskResult.StatusCode.Success);

    public void Back() => Accepted?.Invoke(this, InstallerTaskResult.StatusCode.Back);
}
