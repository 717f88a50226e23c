/*
 * Defines the properties object for the custom radio group. It registers the editor under
 * CustomEditName, linking the control, this class, the view info and a standard RadioGroupPainter.
 */
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Drawing;
using System.Drawing;
using System.Reflection;
using DevExpress.XtraEditors.Repository;

namespace Brivitro.UserControls.RadioGroupControl
{
    [UserRepositoryItem("RegisterCustomEdit")]
    public class CustomSpacingRepositoryItemRadioGroup : RepositoryItemRadioGroup
    {
        public const string CustomEditName = "CustomRadioGroup";

        /// <summary>
        /// This constructor and the control's both call registration, so the editor is known
        /// whichever class is used first.
        /// </summary>
        static CustomSpacingRepositoryItemRadioGroup()
        {
            RegisterCustomEdit();
        }

        public CustomSpacingRepositoryItemRadioGroup()
        {
        }

        public override string EditorTypeName
        {
            get { return CustomEditName; }
        }

        public static void RegisterCustomEdit()
        {
            Image img = null;
            // If the resource is missing or unreadable, the empty catch leaves img null and
            // registration still goes ahead without an image.
            try
            {
                img = (Bitmap)Image.FromStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("DevExpress.CustomEditors.CustomEdit.bmp"));
            }
            catch
            {
            }
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(CustomEditName, typeof(CustomSpacingRadioGroup),
                typeof(CustomSpacingRepositoryItemRadioGroup), typeof(CustomSpacingRadioGroupViewInfo), new RadioGroupPainter(), true, img));
        }
    }
}
