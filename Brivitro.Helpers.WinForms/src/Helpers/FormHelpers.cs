/*
 * Shows the tip of a disabled control from its parent's mouse handling:
 * ShowTooltipForDisabledControl shows or hides the hint as the pointer enters or leaves the
 * control, and HideTooltipOnParentControlMouseLeave hides it when the pointer leaves the parent.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Brivitro.Helpers.WinForms.Helpers
{
    /// <summary>
    /// Tooltips for disabled controls: a disabled control raises no mouse events, so its parent watches the mouse and
    /// shows the control's tip while the pointer is over it.
    /// </summary>
    public static class FormHelpers
    {
        public static void ShowTooltipForDisabledControl(Control parent, Control disabledControl, ToolTipController toolTipController, Point mousePosition)
        {
            // An enabled control gets its own tooltips, so nothing is done for it, and null
            // arguments are ignored.
            if (parent == null || disabledControl == null || toolTipController == null || disabledControl.Enabled)
            {
                return;
            }

            // The bounds are in screen coordinates, so mousePosition must be a screen point, such
            // as Control.MousePosition, not a point relative to the parent.
            var bounds = disabledControl.RectangleToScreen(disabledControl.ClientRectangle);
            if (bounds.Contains(mousePosition))
            {
                toolTipController.ShowHint(GetTipText(disabledControl), mousePosition);
            }
            else
            {
                toolTipController.HideHint();
            }
        }

        /// <summary>
        /// The hint is hidden only for a still-disabled control; a null controller is tolerated
        /// here, unlike in ShowTooltipForDisabledControl.
        /// </summary>
        public static void HideTooltipOnParentControlMouseLeave(Control disabledControl, ToolTipController toolTipController)
        {
            if (disabledControl != null && !disabledControl.Enabled)
            {
                toolTipController?.HideHint();
            }
        }

        private static string GetTipText(Control control)
        {
            // A DevExpress control with a SuperTip shows its item texts, one per line; any other
            // control falls back to its Text.
            return control is DevExpress.XtraEditors.BaseControl baseControl && baseControl.SuperTip != null
                ? string.Join(System.Environment.NewLine, baseControl.SuperTip.Items.Select(i => i.Text))
                : control.Text;
        }
    }
}
