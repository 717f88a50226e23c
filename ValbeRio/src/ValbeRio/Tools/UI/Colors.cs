/*
 * Defines a pale yellow, RGB 253, 255, 226, as a shared static color.
 */
using System.Drawing;

namespace ValbeRio.Tools.UI
{
    static class Colors
    {
        public static Color YellowRowColor = Color.FromArgb(253, 255, 226);
    }
}
