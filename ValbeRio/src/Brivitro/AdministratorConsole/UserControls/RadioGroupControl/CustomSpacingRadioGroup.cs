/*
 * Defines a DevExpress radio group editor and its repository item, and registers them together
 * under the name CustomRadioGroup in the default editor registry. The registration reuses the
 * stock RadioGroupViewInfo and RadioGroupPainter. Both classes' static constructors call
 * RegisterCustomEdit, so registration runs before whichever type is used first.
 */
using System.ComponentModel;

namespace Brivitro.AdministratorConsole.UserControls.RadioGroupControl
{
    /// <summary>
    /// The attribute names RegisterCustomEdit as the method DevExpress calls to register this
    /// repository item.
    /// </summary>
    [DevExpress.XtraEditors.Registrator.UserRepositoryItem("RegisterCustomEdit")]
    public class CustomSpacingRepositoryItemRadioGroup : DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup
    {
        static CustomSpacingRepositoryItemRadioGroup()
        {
            RegisterCustomEdit();
        }

        public CustomSpacingRepositoryItemRadioGroup() : base()
        {
        }

        /// <summary>
        /// Returning the registered name links this item to its entry in the editor registry.
        /// </summary>
        public override string EditorTypeName
        {
            get { return CustomEditName; }
        }

        public const string CustomEditName = "CustomRadioGroup";

        public static void RegisterCustomEdit()
        {
            System.Drawing.Image img = null;
            try
            {
                // A missing resource or an unreadable image is ignored, and registration goes
                // ahead with a null toolbox image.
                img = (System.Drawing.Bitmap)System.Drawing.Image.FromStream(
                        System.Reflection.Assembly.GetExecutingAssembly().
                        GetManifestResourceStream("DevExpress.CustomEditors.CustomEdit.bmp"));
            }
            catch
            {
            }
            // The entry pairs the editor type and its repository item type with the standard view
            // info, painter and the image.
            DevExpress.XtraEditors.Registrator.EditorRegistrationInfo.Default.Editors.Add(
                new DevExpress.XtraEditors.Registrator.EditorClassInfo(
                CustomEditName, typeof(CustomSpacingRadioGroup),
                typeof(CustomSpacingRepositoryItemRadioGroup),
                typeof(DevExpress.XtraEditors.ViewInfo.RadioGroupViewInfo),
                new DevExpress.XtraEditors.Drawing.RadioGroupPainter(), true, img));
        }
    }

    [ToolboxItem(true)]
    public class CustomSpacingRadioGroup : DevExpress.XtraEditors.RadioGroup
    {
        static CustomSpacingRadioGroup()
        {
            CustomSpacingRepositoryItemRadioGroup.RegisterCustomEdit();
        }

        public CustomSpacingRadioGroup() : base() { }

        public override string EditorTypeName
        {
            get { return CustomSpacingRepositoryItemRadioGroup.CustomEditName; }
        }

        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
        ]
        public new CustomSpacingRepositoryItemRadioGroup Properties
        {
            // The as cast returns null if the underlying properties object is a different
            // repository item type.
            get { return base.Properties as CustomSpacingRepositoryItemRadioGroup; }
        }
    }
}
