/*
 * Shows a form modally and can make it the default owner of custom message boxes, so boxes raised
 * while the dialog is open attach to it. After the dialog closes, ownership passes back to the
 * caller. The Control overload first finds the form that contains the control.
 */
using System.Windows.Forms;
using Brivitro.CustomMessageBox;

namespace Brivitro.AdministratorConsole.Forms.Tools
{
    public static class FormExtensions
    {
        public static DialogResult ShowDialog(this Form form, Form caller, bool setCustomMessageDefaultOwner)
        {
            if (setCustomMessageDefaultOwner)
            {
                CustomMessageBoxForm.DefaultOwner = form;
            }

            var dialogResult = form.ShowDialog();

            if(setCustomMessageDefaultOwner)
            {
                // Ownership goes to the caller, which is null when the Control overload gets a
                // null control or one that is on no form.
                CustomMessageBoxForm.DefaultOwner = caller;
            }
           
            return dialogResult;
        }

        public static DialogResult ShowDialog(this Form form, Control caller, bool setCustomMessageDefaultOwner)
        {
            return ShowDialog(form, caller?.FindForm(), setCustomMessageDefaultOwner);
        }
    }
}
