using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Base;

/// <summary>
/// Common layout of the installer's pages: a title at the top, the page's content in the middle and its buttons at
/// the bottom right (the first button added is the rightmost).
/// </summary>
public class InstallerStepControl : XtraUserControl
{
    private readonly Label titleLabel;
    private readonly FlowLayoutPanel buttonsPanel;

    public InstallerStepControl()
    {
        Dock = DockStyle.Fill;
        Padding = new Padding(24, 16, 24, 12);
        Body = new Panel { Dock = DockStyle.Fill, Padding = new Padding(0, 8, 0, 8) };
        titleLabel = new Label { Dock = DockStyle.Top, Height = 36, Font = new Font(Font.FontFamily, 13f, FontStyle.Bold) };
        buttonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, WrapContents = false };
        Controls.Add(Body);
        Controls.Add(buttonsPanel);
        Controls.Add(titleLabel);
    }

    /// <summary>The middle area where a page puts its content.</summary>
    protected Panel Body { get; }

    public string Title
    {
        get => titleLabel.Text;
        set => titleLabel.Text = value;
    }

    protected SimpleButton AddButton(string text, EventHandler click)
    {
        var button = new SimpleButton { Text = text, Size = new Size(Math.Max(90, TextRenderer.MeasureText(text, Font).Width + 24), 30) };
        button.Click += click;
        buttonsPanel.Controls.Add(button);
        return button;
    }

    /// <summary>Adds a text block below the ones added before.</summary>
    protected Label AddText(string text)
    {
        var label = new Label { Text = text, Dock = DockStyle.Top, AutoSize = false, Height = 48 };
        Body.Controls.Add(label);
        label.BringToFront();
        return label;
    }
}
