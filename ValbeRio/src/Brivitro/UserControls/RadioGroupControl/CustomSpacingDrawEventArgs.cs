/*
 * Carries what a drawing handler needs for one radio group item: the Graphics surface, the item's
 * layout info and the check glyph painter, plus a Handled flag.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using System;
using System.Drawing;

namespace Brivitro.UserControls.RadioGroupControl
{
    public class CustomSpacingDrawEventArgs : EventArgs
    {
        Graphics graphics;
        RadioGroupItemViewInfo itemInfo;
        CheckObjectPainter checkPainter;
        bool handled;

        public CustomSpacingDrawEventArgs(Graphics graphics, RadioGroupItemViewInfo itemInfo,
            CheckObjectPainter checkPainter, bool handled)
        {
            this.graphics = graphics;
            this.itemInfo = itemInfo;
            this.checkPainter = checkPainter;
            this.handled = handled;
        }

        /// <summary>
        /// Graphics, ItemInfo and CheckPainter are fixed by the constructor; only Handled can
        /// change afterwards.
        /// </summary>
        public Graphics Graphics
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
                // Setting the current value again leaves the field untouched; either way the
                // getter returns the last value assigned.
                if (handled != value)
                {
                    handled = value;
                }
            }
        }
    }
}
