/*
 * Builds the error window in code: a read-only, scrolling text box fills the window, with a Close
 * button docked at the bottom. The service pushes the text through MessageChanged, and closing the
 * window by any means raises the service's Closed event.
 */
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.Error;

/// <summary>The window that reports a failed step or a fatal error; closing it lets the installer end.</summary>
public class ErrorForm : XtraForm
{
    private readonly TextBox messageTextBox;

    public ErrorForm(ErrorFormService viewService)
    {
        ViewService = viewService;
        Text = "Brivitro Portal installer - error";
        ClientSize = new Size(520, 240);
        StartPosition = FormStartPosition.CenterParent;
        messageTextBox = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
        // When the form is shown with ShowDialog, DialogResult OK makes this button close it, and
        // AcceptButton lets Enter do the same.
        var closeButton = new Button { Text = "Close", Dock = DockStyle.Bottom, Height = 32, DialogResult = DialogResult.OK };
        Controls.Add(messageTextBox);
        Controls.Add(closeButton);
        AcceptButton = closeButton;
        ViewService.MessageChanged += (s, message) => messageTextBox.Text = message;
        FormClosed += (s, e) => ViewService.Close();
    }

    public ErrorFormService ViewService { get; }

    public string Message => messageTextBox.Text;
}

public class ErrorFormService
{
    public event EventHandler Closed;
    public event EventHandler<string> MessageChanged;

    public void SetMessage(string message) => MessageChanged?.Invoke(this, message);

    public void Close() => Closed?.Invoke(this, EventArgs.Empty);
}
