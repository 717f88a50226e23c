using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;

namespace Brivitro.Helpers.Extensions
{
    /// <summary>
    /// Small helpers for editors, error providers and layout items used by the Windows Forms programs.
    /// </summary>
    public static class EditorExtensions
    {
        private const string ShowPasswordTag = "ShowPassword";

        /// <summary>Adds the button that reveals or hides the password typed into the editor.</summary>
        public static void AddShowPasswordButton(this ButtonEdit edit)
        {
            if (edit.Properties.Buttons.Any(b => Equals(b.Tag, ShowPasswordTag)))
            {
                return;
            }
            edit.Properties.Buttons.Clear();
            edit.Properties.Buttons.Add(new EditorButton(ButtonPredefines.Glyph) { Caption = "Show", Tag = ShowPasswordTag });
            edit.Properties.UseSystemPasswordChar = true;
        }

        /// <summary>Toggles the masking of the password; the button's caption tells what the next click does.</summary>
        public static void ProcessShowPasswordButtonClick(this ButtonEdit edit)
        {
            var masked = !edit.Properties.UseSystemPasswordChar;
            edit.Properties.UseSystemPasswordChar = masked;
            var button = edit.Properties.Buttons.FirstOrDefault(b => Equals(b.Tag, ShowPasswordTag));
            if (button != null)
            {
                button.Caption = masked ? "Show" : "Hide";
            }
        }

        /// <summary>Removes the error shown beside one control.</summary>
        public static void ClearErrors(this DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider provider, Control control)
        {
            provider.SetError(control, null);
        }

        /// <summary>Shows or hides a layout item; a hidden item leaves no gap.</summary>
        public static void SetVisibility(this BaseLayoutItem item, bool visible)
        {
            item.Visibility = visible ? LayoutVisibility.Always : LayoutVisibility.Never;
        }
    }
}
