/*
 * Shows a borderless, centred splash window with no taskbar entry, sized 360 by 200 on white, with
 * the program's name in bold and a picture stretched down the left side.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.RepositoryCreator
{
    /// <summary>
    /// The Repository Creator's splash screen (registered with the main form's SplashScreenManager):
    /// the side picture and the program's name.
    /// </summary>
    public partial class SplashScreen1 : DevExpress.XtraEditors.XtraForm
    {
        public SplashScreen1()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.White;
            ClientSize = new Size(360, 200);
            // The title keeps the form's font family at 12 points. It is added before the picture
            // because WinForms docks the later-added control first. The picture therefore takes
            // its 80-pixel strip, and the label centres its text in the remaining 280 pixels.
            Controls.Add(new Label
            {
                Text = "Brivitro Repository Creator",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font(Font.FontFamily, 12f, FontStyle.Bold)
            });
            Controls.Add(new PictureBox
            {
                Image = global::Brivitro.Properties.Resources.creator_side_picture,
                Dock = DockStyle.Left,
                Width = 80,
                SizeMode = PictureBoxSizeMode.StretchImage
            });
        }
    }
}
