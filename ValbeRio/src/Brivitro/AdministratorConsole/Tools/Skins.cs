/*
 * Sets DevExpress skins: a fixed default skin and palette for the whole application, or a given
 * look and feel's current skin with its palette kept.
 */
using DevExpress.LookAndFeel;

namespace Brivitro.AdministratorConsole.Tools
{
    class Skins
    {
        private static readonly string DefaultSkinName = "The Bezier Common";
        private static readonly string DefaultPalette = "Office White";

        public static void SetSkin()
        {
            UserLookAndFeel.Default.SetSkinStyle(DefaultSkinName, DefaultPalette);
        }

        public static void SetPalette(UserLookAndFeel lookAndFeel)
        {
            // A null or empty active palette name falls back to the default palette.
            lookAndFeel.SetSkinStyle(lookAndFeel.ActiveSkinName, string.IsNullOrEmpty(lookAndFeel.ActiveSvgPaletteName) ? DefaultPalette : lookAndFeel.ActiveSvgPaletteName);
        }

        public static void SaveSkinSettings()
        {
        }
    }
}
