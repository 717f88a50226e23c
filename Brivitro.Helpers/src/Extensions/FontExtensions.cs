using System.Drawing;

namespace Brivitro.Helpers.Extensions
{
    public static class FontExtensions
    {
        /// <summary>
        /// A copy of the font with the style added (the font itself is not changed).
        /// </summary>
        public static Font AppendFontStyle(this Font font, FontStyle style) => new Font(font, font.Style | style);

        /// <summary>
        /// A copy of the font with the style taken away.
        /// </summary>
        public static Font RemoveFontStyle(this Font font, FontStyle style) => new Font(font, font.Style & ~style);
    }
}
