/*
 * Connection-settings tab of a user control, with three jobs. TabActivated moves focus to the
 * first required field left empty. The authentication selection handler switches between
 * integrated sign-in and a typed login. Dispose releases the designer's components. Two fields,
 * lastProvidedLogin and lastProvidedSavePassword, keep the user's own login and save-password
 * choice while integrated authentication overrides them, so switching back restores both.
 */
using System;
using System.Security.Principal;

using ValbeRio.Classes;

namespace ValbeRio.RepositoryCreator
{
    public partial class RepositoryCreatorControl : ValbeRio.UserControls.Base.BaseUserControl
    {
        /// <summary>
        /// Checks fields in order: host, port, login, password, database. Login and password count
        /// only when neither Windows nor Active Directory integrated authentication is chosen. When
        /// every field is filled, focus lands on the password for typed logins and on the database
        /// otherwise.
        /// </summary>
        public void TabActivated()
        {
            if (string.IsNullOrEmpty(hostTextEdit.Text))
            {
                hostTextEdit.Focus();
            }
            else if (string.IsNullOrEmpty(portTextEdit.Text))
            {
                portTextEdit.Focus();
            }
            else if (!Authentication.IsWindowsAuthentication(this.authenticationLookUpEdit) && !Authentication.IsActiveDirectoryIntegrated(this.authenticationLookUpEdit)
                && string.IsNullOrEmpty(loginTextEdit.Text))
            {
                loginTextEdit.Focus();
            }
            else if (!Authentication.IsWindowsAuthentication(this.authenticationLookUpEdit) && !Authentication.IsActiveDirectoryIntegrated(this.authenticationLookUpEdit)
                && string.IsNullOrEmpty(passwordTextEdit.Text))
            {
                passwordTextEdit.Focus();
            }
            else if (string.IsNullOrEmpty(databaseTextEdit.Text))
            {
                databaseTextEdit.Focus();
            }
            else if (!Authentication.IsWindowsAuthentication(this.authenticationLookUpEdit) && !Authentication.IsActiveDirectoryIntegrated(this.authenticationLookUpEdit))
            {
                passwordTextEdit.Focus();
            }
            else
            {
                databaseTextEdit.Focus();
            }
        }

        private void authenticationLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            // Windows and Active Directory integrated are treated the same: either disables the
            // login and password layout items.
            bool windowsAuthentication = Authentication.IsWindowsAuthentication(this.authenticationLookUpEdit) ||
                Authentication.IsActiveDirectoryIntegrated(this.authenticationLookUpEdit);
            passwordLablelLoginLayoutControlItem.Enabled = passwordTextLoginLayoutControlItem.Enabled = loginTextLoginLayoutControlItem.Enabled =
                loginLabelLoginLayoutControlItem.Enabled = !windowsAuthentication;
            if (windowsAuthentication)
            {
                // save and deactivate save password if windows auth
                this.lastProvidedLogin = loginTextEdit.Text;
                // The login box then shows the current Windows account name instead of the user's
                // entry, which was stored just above.
                loginTextEdit.Text = WindowsIdentity.GetCurrent().Name;
                this.lastProvidedSavePassword = passwordCheckEdit.Checked;
                // The checkbox state is stored first, because forcing it off here would otherwise
                // lose it.
                passwordCheckEdit.Enabled = passwordCheckEdit.Checked = false;
            }
            else
            {
                // restore login and save password option
                loginTextEdit.Text = this.lastProvidedLogin;
                passwordCheckEdit.Enabled = true;
                passwordCheckEdit.Checked = this.lastProvidedSavePassword;
            }
            // Runs on every switch in either direction, so a password typed for one mode never
            // carries into the other.
            passwordTextEdit.Text = string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
