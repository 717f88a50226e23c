using DevExpress.XtraLayout;

namespace Brivitro.CustomControls
{
    /// <summary>
    /// A layout control the user can't rearrange: customization stays off whatever the designer sets.
    /// </summary>
    public class NonCustomizableLayoutControl : LayoutControl
    {
        public NonCustomizableLayoutControl()
        {
            base.AllowCustomization = false;
        }

        public new bool AllowCustomization
        {
            get => false;
            set => base.AllowCustomization = false;
        }
    }
}
