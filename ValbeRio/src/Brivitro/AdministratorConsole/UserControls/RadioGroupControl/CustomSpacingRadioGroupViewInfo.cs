/*
 * Lays radio group items out left to right, replacing the base layout's X positions so each glyph
 * sits 3 pixels before its caption and items are 30 pixels apart.
 */
namespace Brivitro.AdministratorConsole.UserControls.RadioGroupControl
{
    using System.Drawing;

    using DevExpress.Utils;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraEditors.ViewInfo;

    using Icon = System.Drawing.Icon;
    using Point = System.Drawing.Point;
    using Rectangle = System.Drawing.Rectangle;

    class CustomSpacingRadioGroupViewInfo : RadioGroupViewInfo
    {
        public CustomSpacingRadioGroupViewInfo(RepositoryItem item) : base(item)
        {
        }

        protected override void CalcRadioGroupItemsInfo()
        {
            // The base call sets each item's sizes and Y positions; the loop below changes only
            // the X positions and the bounds width.
            base.CalcRadioGroupItemsInfo();
            
            int currentPosition = 0;
            foreach (RadioGroupItemViewInfo item in ItemsInfo)
            {
                Rectangle bounds = item.Bounds;
                bounds.X = currentPosition;
                Rectangle glyphRect = item.GlyphRect;
                glyphRect.X = currentPosition;
                currentPosition += glyphRect.Width + 3;
                Rectangle captionRect = item.CaptionRect;
                captionRect.X = currentPosition;
                currentPosition += captionRect.Width;
                bounds.Width = glyphRect.Width + captionRect.Width;
                // Rectangle is a value type, so the edited copies take effect only once assigned
                // back.
                item.Bounds = bounds;
                item.CaptionRect = captionRect;
                item.GlyphRect = glyphRect;

                // Example: a glyph 13 wide and a caption 40 wide put the glyph at 0, the caption
                // at 16, and the next item at 86.
                currentPosition += 30;
            }
        }
    }
}
