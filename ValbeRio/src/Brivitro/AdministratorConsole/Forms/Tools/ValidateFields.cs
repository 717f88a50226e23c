using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

namespace Brivitro.AdministratorConsole.Forms.Tools
{
    /// <summary>
    /// Required-field checks of the forms' editors, shown through an error provider.
    /// </summary>
    public static class ValidateFields
    {
        /// <summary>
        /// False (and the editor marked) when the editor is empty; with acceptEmptyValue an empty editor passes and
        /// only loses its mark (used while the user types).
        /// </summary>
        public static bool ValidateEdit(BaseEdit edit, DXErrorProvider errorProvider, string fieldName, bool acceptEmptyValue = false)
        {
            bool empty = string.IsNullOrWhiteSpace(edit.Text);
            if (empty && !acceptEmptyValue)
            {
                errorProvider.SetError(edit, $"The {fieldName} is required.");
                return false;
            }
            errorProvider.SetError(edit, null);
            return true;
        }
    }
}
