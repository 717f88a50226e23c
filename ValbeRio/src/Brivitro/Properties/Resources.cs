// Blank placeholders for the images of the Repository Creator's resources (the repository holds no image files).
using System.Drawing;

namespace Brivitro.Properties
{
    internal static class Resources
    {
        private static Bitmap Blank(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
            }
            return bitmap;
        }

        /// <summary>The wizard's side picture.</summary>
        internal static Bitmap creator_side_picture => Blank(164, 392);

        /// <summary>The help (question mark) icon beside the fields.</summary>
        internal static Bitmap question_16 => Blank(16, 16);

        /// <summary>The refresh button's icon.</summary>
        internal static Bitmap refresh_16 => Blank(16, 16);
    }
}
