/*
 * Builds a fixed 260 by 70 wait form with a bold caption line and a description line. They start
 * with default texts that SetCaption and SetDescription replace while the form is shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.CustomControls
{
    /// <summary>
    /// The small borderless "Please wait" form that the splash screen managers of the programs show while work runs.
    /// </summary>
    public class BaseWaitForm : Form
    {
        private readonly Label captionLabel;
        private readonly Label descriptionLabel;

        public BaseWaitForm()
        {
            // With no control box and no taskbar entry, the user cannot close the form from its
            // title bar or switch to it. It opens centred on its parent.
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(260, 70);
            captionLabel = new Label { Text = "Please wait", Font = new Font(Font.FontFamily, 10f, FontStyle.Bold), Location = new Point(12, 10), AutoSize = true };
            descriptionLabel = new Label { Text = "Loading...", Location = new Point(12, 38), AutoSize = true };
            Controls.Add(captionLabel);
            Controls.Add(descriptionLabel);
        }

        public void SetCaption(string caption) => captionLabel.Text = caption;

        public void SetDescription(string description) => descriptionLabel.Text = description;
    }
}
