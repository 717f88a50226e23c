/*
 * Carries the graphics surface, a radio item's view info and the check painter to a custom drawing
 * handler, together with a Handled flag the handler can set.
 */
using System;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Drawing;

namespace Brivitro.AdministratorConsole.UserControls.RadioGroupControl
{
    /// <summary>
    /// Only Handled can change after construction. The other three values are fixed by the
    /// constructor and exposed read-only.
    /// </summary>
    public class CustomSpacingDrawEventArgs : EventArgs
    {
        private System.Drawing.Graphics graphics;
        private RadioGroupItemViewInfo itemInfo;
        private CheckObjectPainter checkPainter;
        private bool handled;

        public CustomSpacingDrawEventArgs(System.Drawing.Graphics graphics,
                              RadioGroupItemViewInfo itemInfo,
                              CheckObjectPainter checkPainter,
                              bool handled)
        {
            this.graphics = graphics;
            this.itemInfo = itemInfo;
            this.checkPainter = checkPainter;
            this.handled = handled;
        }
        public System.Drawing.Graphics Graphics
        {
            get { return graphics; }
        }
        public RadioGroupItemViewInfo ItemInfo
        {
            get { return itemInfo; }
        }
        public CheckObjectPainter CheckPainter
        {
            get { return checkPainter; }
        }
        public bool Handled
        {
            get { return handled; }
            set
            {
                // Assigning the value the field already holds leaves it untouched, so the setter
                // acts like a plain assignment.
                if (handled != value)
                {
                    handled = value;
                }
            }
        }
    }
}
