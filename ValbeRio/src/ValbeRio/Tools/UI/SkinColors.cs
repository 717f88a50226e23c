using System.Drawing;

namespace ValbeRio.Tools.UI
{
    /// <summary>
    /// The colours of the current skin that the screens paint with. The one skin here draws with the system colours.
    /// </summary>
    public static class SkinColors
    {
        public static Color ControlColorFromSystemColors => SystemColors.Control;

        public static Color ControlForeColorFromSystemColors => SystemColors.ControlText;
    }
}
