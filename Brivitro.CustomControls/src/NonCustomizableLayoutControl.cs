using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace Brivitro.CustomControls
{
    /// <summary>
    /// A layout control whose layout the user cannot change at run time: the customization menu opened by a right
    /// click is suppressed, so the items stay where the designer put them.
    /// </summary>
    public class NonCustomizableLayoutControl : LayoutControl
    {
        public NonCustomizableLayoutControl()
        {
            // The designers give it a transparent background, so the page's colour shows through.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                return;
            }
            base.OnMouseUp(e);
        }
    }
}
