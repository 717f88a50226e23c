// Blank placeholders for the images of the Administration Console's resources (the repository holds no image files).
using System.Drawing;

namespace Brivitro.AdministratorConsole.Properties
{
    internal static class Resources
    {
        /// <summary>The log-in form's banner (449 x 136), blank: the form paints its dark background around it.</summary>
        internal static Bitmap login
        {
            get
            {
                var bitmap = new Bitmap(449, 136);
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.FromArgb(59, 59, 59));
                }
                return bitmap;
            }
        }
    }
}
