/*
 * Collects the SQL Server instance name, installation folder and administrator password for a
 * local install, validates them, then reports the outcome to the view service. The constructor
 * wires show-password buttons and per-field error clearing, and ReloadControls resets every field
 * to its defaults before the page is shown. Confirm runs ValidateRequiredFields and calls
 * DetailsConfirmed only if it passes; Back goes straight to the service. All validation messages
 * go through one shared DXErrorProvider, and editing a field removes only that field's error.
 */
using Brivitro.CustomControls;
using Brivitro.SQLServerExpressInstaller.Data;
using Brivitro.Helpers;
using Brivitro.Helpers.Extensions;
using System;
using Brivitro.Web.Installer.Tools;
using System.Windows.Forms;
using Microsoft.VisualBasic.Devices;
using Brivitro.Web.Installer.Properties;

namespace Brivitro.Web.Installer.Views.SqlServerInstallationDetails
{
    public partial class SqlServerInstallationDetailsControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region public readonly properties

        /// <summary>
        /// Receives the Back and DetailsConfirmed calls; this control holds no navigation logic of
        /// its own.
        /// </summary>
        public SqlServerInstallationDetailsService ViewService { get; }

        #endregion

        #region public properties

        /// <summary>
        /// Reads the editor text live on each access, so callers see whatever is typed at that
        /// moment.
        /// </summary>
        public string ServerName
        {
            get { return serverNameTextEdit.Text; }
        }

        public string InstallationPath
        {
            get { return  installationPathButtonEdit.Text; }
        }

        public string Password
        {
            get { return passwordButtonEdit.Text; }
        }

        #endregion

        #region private readonly properties

        /// <summary>
        /// Holds the errors shown next to the editors; ReloadControls and ValidateRequiredFields
        /// clear all of it, and the change handlers clear one editor at a time.
        /// </summary>
        private readonly DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider;

        #endregion

        #region Constructors

        public SqlServerInstallationDetailsControl(SqlServerInstallationDetailsService viewService)
        {
            InitializeComponent();
            // Both init calls only attach handlers, so the provider can be created after them;
            // ClearErrorsForControl tolerates it still being null.
            this.InitPasswordControls();
            this.InitClearingErrorsEvents();
            this.ViewService = viewService;

            this.dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider();
        }

        #endregion

        #region Public methods

        public void ReloadControls()
        {
            // Errors go first so a reopened page shows none left from an earlier attempt.
            this.dxErrorProvider.ClearErrors();
            this.serverNameTextEdit.Text = "SQLEXPRESS";
            this.installationPathButtonEdit.Text = InstallationData.GetDefaultInstallationPath();
            this.passwordButtonEdit.Text = null;
            this.confirmPasswordButtonEdit.Text = null;
            // Re-masks both password editors in case the show-password button left them revealed.
            this.confirmPasswordButtonEdit.Properties.UseSystemPasswordChar = true;
            this.passwordButtonEdit.Properties.UseSystemPasswordChar = true;
        }

        #endregion

        #region private methods

        private void InitClearingErrorsEvents()
        {
            // Each handler clears errors only on the editor that raised the change, so messages on
            // other fields stay visible.
            this.passwordButtonEdit.EditValueChanged += (s, e) => ClearErrorsForControl(s as Control);
            this.confirmPasswordButtonEdit.EditValueChanged += (s, e) => ClearErrorsForControl(s as Control);
            this.serverNameTextEdit.EditValueChanged += (s, e) => ClearErrorsForControl(s as Control);
            this.installationPathButtonEdit.EditValueChanged += (s, e) => ClearErrorsForControl(s as Control);
            // Typed paths are normalised to absolute form as the editor parses its value.
            this.installationPathButtonEdit.ParseEditValue += InstallationPathButtonEdit_ParseEditValue;
		}

		/// <summary>
		/// Failures while clearing are logged and swallowed so a typing event never throws into the
		/// UI.
		/// </summary>
		private void ClearErrorsForControl(Control control)
		{
			try
			{
                dxErrorProvider?.ClearErrors(control);
			}
			catch (Exception ex)
			{
				LoggerTool.LogException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
			}
		}

        /// <summary>
        /// Adds a show-password button to both password editors and routes their clicks to one
        /// shared handler.
        /// </summary>
        private void InitPasswordControls()
        {
            this.passwordButtonEdit.AddShowPasswordButton();
            this.confirmPasswordButtonEdit.AddShowPasswordButton();

            this.passwordButtonEdit.ButtonClick += PasswordButtonEdit_ButtonClick;
            this.confirmPasswordButtonEdit.ButtonClick += PasswordButtonEdit_ButtonClick;
        }

        private void PasswordButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!(sender is DevExpress.XtraEditors.ButtonEdit text))
            {
                return;
            }

            text.ProcessShowPasswordButtonClick();
        }

        /// <summary>
        /// Resolves the text against the current directory, so a relative "data" becomes an
        /// absolute path. A null value makes GetFullPath throw; in that case, and for any other
        /// failure, the editor is emptied and flagged with a critical error. Handled is always set
        /// so the editor keeps e.Value as given.
        /// </summary>
        private void InstallationPathButtonEdit_ParseEditValue(object sender, DevExpress.XtraEditors.Controls.ConvertEditValueEventArgs e)
        {
            try
            {
                e.Value = System.IO.Path.GetFullPath(e.Value?.ToString());
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
                e.Value = string.Empty;
                this.dxErrorProvider.SetError(this.installationPathButtonEdit, "Invalid path", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
            }
            finally
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The dialog opens at the current path, and cancelling leaves the text as it was. If
        /// anything throws, the text is restored to what it was before the click.
        /// </summary>
        private void installationPathButtonEdit_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var previousPath = this.installationPathButtonEdit.Text;
            try
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    dialog.SelectedPath = this.installationPathButtonEdit.Text;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        this.installationPathButtonEdit.Text = dialog.SelectedPath;
                    }
                }
            }
            catch
            {
                this.installationPathButtonEdit.Text = previousPath;
            }
        }

        private void backSimpleButton_Click(object sender, EventArgs e)
        {
            this.ViewService.Back();
        }

        private void confirmSimpleButton_Click(object sender, EventArgs e)
        {

            if (!ValidateRequiredFields())
            {
                return;
            }

            this.ViewService.DetailsConfirmed();
        }

        /// <summary>
        /// Because &amp;= does not short-circuit, the path and password checks both run, so both
        /// fields can show errors together. The instance-name lookup runs behind a wait form only
        /// when both pass, and the RAM prompt comes last, so the user is asked only once everything
        /// else is valid.
        /// </summary>
        internal bool ValidateRequiredFields()
        {
            dxErrorProvider.ClearErrors();
            bool result = true;
            result &= ValidateInstallationPath();
            result &= ValidatePassword();
            if (result)
            {
                this.splashScreenManager.ShowWaitForm();
                result &= ValidateServerName();
                this.splashScreenManager.CloseWaitForm();
            }

            if (result)
            {
                result &= ValidateRam();
            }

            return result;
        }

        bool ValidateServerName()
        {
            // The typed name is checked against the instance names the helper reports for this
            // machine; the helper's message is shown on the name editor.
            if (!ValidationHelpers.ValidateInstanceName(this.serverNameTextEdit.Text, LocalServerConnectionHelper.GetLocalServers(), out var message))
            {
                this.dxErrorProvider.SetError(this.serverNameTextEdit, message);
                return false;
            }
            return true;
        }

        bool ValidateRam()
        {
            try
            {
				ComputerInfo computerInfo = new Microsoft.VisualBasic.Devices.ComputerInfo();
                var ram = computerInfo.TotalPhysicalMemory;
                // Uses decimal units: 8,000,000,000 bytes is the limit. For example, 7,900,000,000
                // bytes is below it, giving 7.9, which N0 shows as "8GB".
                const ulong minMemoryBytes = 8000000000;

                if (ram < minMemoryBytes)
                {
					var ramInGB = ram / (double)1000000000;
					// Answering No fails validation without setting any field error; Yes lets the
					// install continue.
					return DevExpress.XtraEditors.XtraMessageBox.Show(
                        "Installing a local server may affect the performance of your machine " +
                            $"as you have only {ramInGB:N0}GB of RAM. Are you sure you want to continue?",
                        "Confirm installation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                        == DialogResult.Yes;
                }
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }
            // Reached when RAM is sufficient or reading it failed; a failed read is logged and
            // treated as passing.
            return true;
		}

        bool ValidateInstallationPath()
        {
            var path = this.installationPathButtonEdit.Text;
            // Empty or whitespace-only text is rejected before any path parsing.
            if (string.IsNullOrWhiteSpace(path))
            {
                this.dxErrorProvider.SetError(this.installationPathButtonEdit, "The installation path cannot be empty.");
                return false;
            }

            try
            {
                var fullPath = System.IO.Path.GetFullPath(path);
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
                this.dxErrorProvider.SetError(this.installationPathButtonEdit, ex.Message);
                return false;
            }

            //https://stackoverflow.com/questions/62771/how-do-i-check-if-a-given-string-is-a-legal-valid-file-name-under-windows
            //https://stackoverflow.com/questions/57009044/allow-only-valid-physical-path-with-net-path-getfullpath
            var invalidPathChars = System.IO.Path.GetInvalidPathChars();
            // Rejects characters that are illegal anywhere in a path.
            if (path.IndexOfAny(invalidPathChars) >= 0)
            {
                this.dxErrorProvider.SetError(this.installationPathButtonEdit, "Invalid characters in path", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return false;
            }

            // Check the last part of the path, which represents the filename
            var fileName = System.IO.Path.GetFileName(path);
            var invalidFilenameChars = System.IO.Path.GetInvalidFileNameChars();
            // Only the last segment is checked against file-name rules, which catches characters
            // such as '?' or '*' that are allowed by the path check above.
            if (fileName.IndexOfAny(invalidFilenameChars) >= 0)
            {
                this.dxErrorProvider.SetError(this.installationPathButtonEdit, "Invalid characters in path", DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return false;
            }
            return true;
        }

        bool ValidatePassword()
        {
            // The helper applies the password rules and supplies the message; the confirmation is
            // checked only after the password itself passes.
            if(!ValidationHelpers.ValidatePassword(this.Password, out string errorMessage))
            {
                this.dxErrorProvider.SetError(this.passwordButtonEdit, errorMessage);
                return false;
            }
            if (string.IsNullOrWhiteSpace(this.confirmPasswordButtonEdit.Text))
            {
                // The text is cleared before SetError because clearing raises EditValueChanged,
                // which removes this editor's error; the reverse order would erase the new
                // message.
                this.confirmPasswordButtonEdit.Text = null;
                this.dxErrorProvider.SetError(this.confirmPasswordButtonEdit, "Please reenter the password.");
                return false;
            }
            // An ordinal, case-sensitive comparison; on a mismatch only the confirmation is
            // cleared, so the user retypes just that field.
            if (this.confirmPasswordButtonEdit.Text != this.Password)
            {
                this.confirmPasswordButtonEdit.Text = null;
                this.dxErrorProvider.SetError(this.confirmPasswordButtonEdit, "The passwords didn't match.");
                return false;
            }

            return true;
        }
        #endregion

        private void toolTipController_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            // Opens links clicked inside the HTML tooltips through the shell, which hands each
            // link to its default handler.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Link) { UseShellExecute = true });
        }
    }
}
