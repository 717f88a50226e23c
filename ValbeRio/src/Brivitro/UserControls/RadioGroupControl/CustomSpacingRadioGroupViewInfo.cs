/*
 * Re-lays out radio group items in one horizontal row after the base layout runs. Each item gets
 * its glyph, a gap, its caption and then a fixed gap before the next item. Widths come from the
 * base layout; only X positions and the item width are replaced.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Drawing;
using System.Drawing;

namespace Brivitro.UserControls.RadioGroupControl
{
    class CustomSpacingRadioGroupViewInfo : RadioGroupViewInfo
    {
        /// <summary>
        /// Pixel gap between an item's glyph and its caption.
        /// </summary>
        public const int Spacing = 3;

        public CustomSpacingRadioGroupViewInfo(RepositoryItem item)
            : base(item)
        {
        }

        protected override void CalcRadioGroupItemsInfo()
        {
            base.CalcRadioGroupItemsInfo();
            // Example with a 13-wide glyph and a 40-wide caption: the glyph is at X 0, the caption
            // at 16, the bounds width is 53, and the next item starts at 86.
            int currentPosition = 0;
            foreach (RadioGroupItemViewInfo info in ItemsInfo)
            {
                // Rectangle is a struct, so these are copies; the assignments back to info below
                // are what apply the changes.
                Rectangle bounds = info.Bounds;
                bounds.X = currentPosition;
                Rectangle geometry = info.GlyphRect;
                geometry.X = currentPosition;
                currentPosition += geometry.Width + Spacing;
                Rectangle captionRect = info.CaptionRect;
                captionRect.X = currentPosition;
                currentPosition += captionRect.Width;
                bounds.Width = geometry.Width + captionRect.Width;
                info.Bounds = bounds;
                info.CaptionRect = captionRect;
                info.GlyphRect = geometry;
                currentPosition += 30; // additional space between items
            }
        }
    }
}
