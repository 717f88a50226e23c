/*
 * Provides a radio group control bound to the custom-spacing repository item. The static
 * constructor registers the editor before any instance exists, and EditorTypeName selects that
 * registration.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;

namespace Brivitro.UserControls.RadioGroupControl
{
    [ToolboxItem(true)]
    public class CustomSpacingRadioGroup : RadioGroup
    {
        static CustomSpacingRadioGroup()
        {
            CustomSpacingRepositoryItemRadioGroup.RegisterCustomEdit();
        }

        public CustomSpacingRadioGroup()
        {
        }

        public override string EditorTypeName
        {
            get { return CustomSpacingRepositoryItemRadioGroup.CustomEditName; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new CustomSpacingRepositoryItemRadioGroup Properties
        {
            get
            {
                // The as cast yields null if the underlying properties object is not the custom
                // type.
                return base.Properties as CustomSpacingRepositoryItemRadioGroup;
            }
        }
    }
}
