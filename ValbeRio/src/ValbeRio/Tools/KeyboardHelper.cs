/*
 * Picks the shortcut modifier by platform: when the last login reports macOS, Alt replaces
 * Control, except for A, Z, X, C and V.
 */
using System.Windows.Forms;

namespace ValbeRio.Tools
{
    public static class KeyboardHelper
    {
        public static Keys GetShortcutWithControl(Keys secondButton)
        {
            // For example, on macOS Keys.S gives Alt|S, while Keys.C gives Control|C.
            return MapControl(secondButton) | secondButton;
        }

        public static Keys MapControl()
        {
            // Absent login info counts as not macOS.
            return LastConnectionInfo.LOGIN_INFO?.BrivitroIsMacOS??false ? Keys.Alt : Keys.Control;
        }

        private static Keys MapControl(Keys secondButton)
        {
            if (LastConnectionInfo.LOGIN_INFO?.BrivitroIsMacOS ?? false)
            {
                switch (secondButton)
                {
                    case Keys.A:
                    case Keys.Z:
                    case Keys.X:
                    case Keys.C:
                    case Keys.V:
                        return Keys.Control;
                }

                return Keys.Alt;
            }

            return Keys.Control;
        }


    }
}
