using System.Drawing;
using DevExpress.LookAndFeel;

namespace ValbeRio.Tools.UI
{
    /// <summary>
    /// Applies the programs' skin and tells the forms how it looks. The one skin here is the default one
    /// (Brivitro.AdministratorConsole.Tools.Skins' skin and palette), drawn with the standard title bar.
    /// </summary>
    public static class SkinsManager
    {
        public const string DefaultSkinName = "The Bezier Common";
        public const string DefaultPalette = "Office White";

        public class Skin
        {
            public string Name { get; set; }
            public string Palette { get; set; }
            /// <summary>Forms keep the system's title bar instead of a skinned one.</summary>
            public bool UseDefaultTitleBar { get; set; }
            public Color LoginFormTitleForeColor { get; set; }
            public Color ListSelectionForeColor { get; set; }
        }

        public static Skin CurrentSkin { get; private set; } = new Skin
        {
            Name = DefaultSkinName,
            Palette = DefaultPalette,
            UseDefaultTitleBar = true,
            LoginFormTitleForeColor = Color.FromArgb(59, 59, 59),
            ListSelectionForeColor = SystemColors.HighlightText
        };

        public static void SetSkin()
        {
            UserLookAndFeel.Default.SetSkinStyle(CurrentSkin.Name, CurrentSkin.Palette);
        }
    }
}
