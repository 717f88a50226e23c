/*
 * Shows a sign-in dialog that builds a SQL Server connection string from the host, database,
 * credentials, authentication type and connection mode, checks the target, and then opens the main
 * window. The Enter key or the Connect button calls Login. Login runs ValidateRequiredFields, then
 * TryConnection, which builds and opens a test connection, rejects Azure repositories, checks
 * permissions and repository validity, and only then stores the string in the connectionString
 * field. Login then compares the repository version, records the entered values in
 * LastConnectionInfo, hides this form, shows MainForm modally and closes afterwards. On load,
 * saved login data fills the editors, and focus goes to the first empty one.
 */
using System;
using System.Data;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using Brivitro.AdministratorConsole.Data;
using Brivitro.AdministratorConsole.Data.StaticData;
using Brivitro.AdministratorConsole.Enums;
using Brivitro.AdministratorConsole.Forms.Tools;
using Brivitro.AdministratorConsole.Tools;
using Brivitro.AdministratorConsole.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.CustomMessageBox;
using Brivitro.LicenseHelperLibrary.Repository;
using Brivitro.Data.Commands.Enums;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.Helpers;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using Microsoft.Data.SqlClient;
using System.Data.Common;

namespace Brivitro.AdministratorConsole.Forms
{
	public partial class LoginForm : BaseXtraForm
	{
		/// <summary>
		/// Created only after every check in Login passes, and shown modally with this form as
		/// owner.
		/// </summary>
		MainForm mainform;
		/// <summary>
		/// Set only at the end of a fully successful TryConnection, where a local variable of the
		/// same name shadows it until that point; Login then hands it to StaticData, the version
		/// checks and MainForm.
		/// </summary>
		string connectionString;
		/// <summary>
		/// Keeps the typed login while an identity-based authentication type puts the current
		/// account name in the login box, so switching back restores what the user typed.
		/// </summary>
		private string lastProvidedLogin = string.Empty;
		/// <summary>
		/// Shared by ValidateHost, ValidateDatabase and ValidateLogin, so all field errors appear
		/// through one provider.
		/// </summary>
		DXErrorProvider connectErrorProvider;

		public LoginForm()
		{
			ValbeRio.Tools.UI.SkinsManager.SetSkin();

			this.InitializeComponent();

			this.CenterToScreen();

			this.connectErrorProvider = new DXErrorProvider();
			connectErrorProvider.ClearErrors();

			this.Text = string.Format("Brivitro {0} Administration Console", ProgramVersion.Version);

			// Column names must match the designer's ValueMember "id" and DisplayMember "type", or
			// the lookup cannot show or return values.
			DataTable authenticationTypeDataTable = new DataTable();
			authenticationTypeDataTable.Columns.Add("id", typeof(int));
			authenticationTypeDataTable.Columns.Add("type", typeof(string));
			authenticationTypeDataTable.Rows.Add(AuthenticationTypeHelper.WINDOWS_AUTHENTICATION_INDEX, "Windows Authentication");
			authenticationTypeDataTable.Rows.Add(AuthenticationTypeHelper.STANDARD_AUTHENTICATION, "SQL Server Authentication");
			authenticationTypeDataTable.Rows.Add(AuthenticationTypeHelper.ACTIVE_DIRECTORY_PASSWORD_INDEX, "Azure Active Directory - Password");
			authenticationTypeDataTable.Rows.Add(AuthenticationTypeHelper.ACTIVE_DIRECTORY_INTEGRATED_INDEX, "Azure Active Directory - Integrated");
			this.authenticationLookUpEdit.Properties.DataSource = authenticationTypeDataTable;
			// Makes the drop-down as tall as the row count (four here), so every authentication
			// type is visible without scrolling.
			this.authenticationLookUpEdit.Properties.DropDownRows = authenticationTypeDataTable.Rows.Count;

			Data.StaticData.SqlServerConnectionMode.SetSqlServerConnectionMode(this.connectionModeLookUpEdit);
			// Only a starting value: AutoFillInLastLoginData may replace it with the saved mode
			// when the form loads.
			this.connectionModeLookUpEdit.EditValue = SqlServerConnectionModeEnum.DefaultModeString;
		}

		private void LoginForm_Load(object sender, EventArgs e)
		{
			// LOGIN_INFO is assigned twice in a row: here with true, then inside
			// AutoFillInLastLoginData with false, and that second instance supplies the values
			// shown.
			LastConnectionInfo.LOGIN_INFO = new LoginInfo(true);
			AutoFillInLastLoginData();
			this.BringToFront();
		}

		private void AutoFillInLastLoginData()
		{
			// Any exception while reading or applying saved data is swallowed, leaving the editors
			// with whatever had been set so far.
			try
			{
				LastConnectionInfo.LOGIN_INFO = new LoginInfo(false);

				this.hostTextEdit.Text = LastConnectionInfo.LOGIN_INFO.AdminHost;
				this.databaseTextEdit.Text = LastConnectionInfo.LOGIN_INFO.AdminDatabase;
				this.loginTextEdit.Text = LastConnectionInfo.LOGIN_INFO.AdminLogin;
				authenticationLookUpEdit.EditValue = Forms.Tools.AuthenticationTypeHelper.GetLookupIndex(LastConnectionInfo.LOGIN_INFO.AdminAuthenticationType);
				connectionModeLookUpEdit.EditValue = SqlServerConnectionModeEnum.StringParsedOrDefault(LastConnectionInfo.LOGIN_INFO.BrivitroConnectionMode);


				// Focus goes to the first blank box in the order host, database, login, otherwise
				// to password; e.g. saved host and database but no login selects the login box.
				if (string.IsNullOrEmpty(hostTextEdit.Text.Trim()))
					hostTextEdit.Select();

				else if (string.IsNullOrEmpty(databaseTextEdit.Text.Trim()))
					databaseTextEdit.Select();

				else if (string.IsNullOrEmpty(loginTextEdit.Text.Trim()))
					loginTextEdit.Select();

				else
					passwordTextEdit.Select();

			}
			catch (Exception)
			{

			}
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			try
			{
				// Uses the same order as the autofill, but also requires a non-blank password, and
				// calls Login only when all four boxes have text after trimming.
				if (keyData == Keys.Return)
				{
					if (string.IsNullOrEmpty(hostTextEdit.Text.Trim()))
					{
						hostTextEdit.Focus();

					}
					else if (string.IsNullOrEmpty(databaseTextEdit.Text.Trim()))
					{
						databaseTextEdit.Focus();

					}
					else if (string.IsNullOrEmpty(loginTextEdit.Text.Trim()))
					{
						loginTextEdit.Focus();

					}
					else if (string.IsNullOrEmpty(passwordTextEdit.Text.Trim()))
					{
						passwordTextEdit.Focus();

					}
					else
					{
						this.Login();
					}
				}
			}
			catch (Exception ee)
			{
				GeneralExceptionHandling.Handle(ee);
			}
			// Runs whether or not Login was called, so Return still goes through the base key
			// handling.
			return base.ProcessCmdKey(ref msg, keyData);

		}

		/// <summary>
		/// Logging. Trying repository connection.
		/// </summary>
		private void Login()
		{
			// Shows one generic warning; the individual fields already carry their error marks
			// from the validators.
			if (!this.ValidateRequiredFields())
			{
				Brivitro.CustomMessageBox.CustomMessageBoxForm.Show("Required fields are not filled in.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// Returns without a further message because TryConnection has already reported each
			// failure.
			if (this.TryConnection() == false)//spr poprawnosci polaczenia
				return;

			// Must come before the version comparison, which goes through
			// StaticData.LicenseHelper.
			StaticData.Initialize(DatabaseType.SqlServer, this.connectionString);
			RepositoryVersionEnum.RepositoryVersion result = StaticData.LicenseHelper.CompareRepositoryVersion(this.connectionString, ProgramVersion.Version, ProgramVersion.Update, ProgramVersion.Build);
			// A too-new repository needs an explicit Yes, and No or Cancel abort; every other
			// result goes through CheckRepositoryVersion, which receives the result by ref, and a
			// false from it aborts.
			if (result == RepositoryVersionEnum.RepositoryVersion.TooNew)
			{
				if (Brivitro.CustomMessageBox.CustomMessageBoxForm.Show("Repository is unstable and may cause errors. It is recommended to restore it from backup before starting work with Brivitro. Do you want to continue anyway?", "Error", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes)
					return;
			}
			else
				if (!StaticData.LicenseHelper.CheckRepositoryVersion(this.connectionString, ProgramVersion.Version, ProgramVersion.Update, ProgramVersion.Build, false, ref result))
				return;

			try
			{
				// Records the entered host, database, login, authentication type string and parsed
				// connection mode; if this throws, login stops without a message.
				LastConnectionInfo.SetValues(this.hostTextEdit.Text, this.databaseTextEdit.Text, this.loginTextEdit.Text,
					AuthenticationTypeHelper.GetStringValue(this.authenticationLookUpEdit),
					SqlServerConnectionModeEnum.StringParsedOrDefault(this.connectionModeLookUpEdit.EditValue as string));
			}
			catch (Exception)
			{
				return;
			}

			// The form stays hidden while MainForm runs modally and closes once that dialog
			// returns.
			this.Hide();
			this.mainform = new MainForm(this.connectionString, this.databaseTextEdit.Text);
			this.mainform.ShowDialog(this, true);
			this.Close();
		}

		#region Validation
		private bool ValidateRequiredFields()
		{
			// Uses &= instead of && so every validator runs and marks its own field; e.g. an empty
			// host and an empty database are both flagged at once.
			bool validated = true;

			validated &= this.ValidateHost();
			validated &= this.ValidateDatabase();
			// A login is required only for types other than Windows Authentication and Azure
			// Active Directory Integrated; the password is never checked here.
			if (!AuthenticationTypeHelper.IsWindowsAuthentication(authenticationLookUpEdit)
				&& !AuthenticationTypeHelper.IsActiveDirectoryIntegrated(authenticationLookUpEdit))
			{
				validated &= this.ValidateLogin();
			}
			return validated;
		}

		/// <summary>
		/// acceptEmptyValue is true from the change handlers and false from ValidateRequiredFields;
		/// how a blank value is treated is left to ValidateFields.ValidateEdit.
		/// </summary>
		private bool ValidateHost(bool acceptEmptyValue = false)
		{
			return ValidateFields.ValidateEdit(this.hostTextEdit, this.connectErrorProvider, "host", acceptEmptyValue);
		}

		private bool ValidateDatabase(bool acceptEmptyValue = false)
		{
			return ValidateFields.ValidateEdit(this.databaseTextEdit, this.connectErrorProvider, "database", acceptEmptyValue);
		}

		private bool ValidateLogin(bool acceptEmptyValue = false)
		{
			return ValidateFields.ValidateEdit(this.loginTextEdit, this.connectErrorProvider, "login", acceptEmptyValue);
		}
		#endregion

		#region Events

		private void hostTextEdit_EditValueChanged(object sender, EventArgs e)
		{
			this.ValidateHost(true);
		}

		private void databaseTextEdit_EditValueChanged(object sender, EventArgs e)
		{
			this.ValidateDatabase(true);
		}

		private void loginTextEdit_EditValueChanged(object sender, EventArgs e)
		{
			this.ValidateLogin(true);
		}
		#endregion

		/// <summary>
		/// Testing connection.
		/// </summary>
		/// <returns>false - error while connecting</returns>
		private bool TryConnection()
		{
			var authType = AuthenticationTypeHelper.GetStringValue(this.authenticationLookUpEdit);
			string connectionString = string.Empty;
			// A mode string that cannot be parsed falls back to the default mode.
			SqlServerConnectionModeEnum.SqlServerConnectionMode mode = SqlServerConnectionModeEnum.StringToTypeOrDefault(this.connectionModeLookUpEdit.EditValue as string);

			// Only three modes build a connection string; any other mode returns false without
			// showing a message.
			switch (mode)
			{
				case SqlServerConnectionModeEnum.SqlServerConnectionMode.ForceEncryptionRequireTrustedCertificate:
					connectionString = LicenseHelper.GetConnectionStringForAdministratorConsole(Assembly.GetExecutingAssembly().GetName().Name, this.databaseTextEdit.Text,
						DatabaseType.SqlServer, serverName: this.hostTextEdit.Text,
						username: this.loginTextEdit.Text, password: this.passwordTextEdit.Text, authenticationType: authType, trustServerCertificate: true, encryptValue: true);
					break;
				case SqlServerConnectionModeEnum.SqlServerConnectionMode.ForceEncryptionTrustServerCertificate:
					connectionString = LicenseHelper.GetConnectionStringForAdministratorConsole(Assembly.GetExecutingAssembly().GetName().Name, this.databaseTextEdit.Text,
						DatabaseType.SqlServer, serverName: this.hostTextEdit.Text,
						username: this.loginTextEdit.Text, password: this.passwordTextEdit.Text, authenticationType: authType, trustServerCertificate: true, trustServerCertificateValue: true, encryptValue: true);
					break;
				// Tries an encrypted connection first; if opening it throws, the string is rebuilt
				// with encryptValue false and used instead.
				case SqlServerConnectionModeEnum.SqlServerConnectionMode.EncryptConnectionIfPossible:
					connectionString = LicenseHelper.GetConnectionStringForAdministratorConsole(Assembly.GetExecutingAssembly().GetName().Name, this.databaseTextEdit.Text,
						DatabaseType.SqlServer, serverName: this.hostTextEdit.Text,
						username: this.loginTextEdit.Text, password: this.passwordTextEdit.Text, authenticationType: authType, trustServerCertificate: true, trustServerCertificateValue: true, encryptValue: true);
					try
					{
						DbConnection connection = new SqlConnection(connectionString);
						connection.Open();
						connection.Close();
					}
					catch (Exception)
					{
						connectionString = LicenseHelper.GetConnectionStringForAdministratorConsole(Assembly.GetExecutingAssembly().GetName().Name, this.databaseTextEdit.Text,
							DatabaseType.SqlServer, serverName: this.hostTextEdit.Text,
							username: this.loginTextEdit.Text, password: this.passwordTextEdit.Text, authenticationType: authType, trustServerCertificate: true, trustServerCertificateValue: true, encryptValue: false);
					}
					break;
				default:
					return false;
			}

			// For both identity-based types, permissions are checked against the current Windows
			// account name rather than the text in the login box.
			string authenticationUser = Forms.Tools.AuthenticationTypeHelper.IsWindowsAuthentication(authenticationLookUpEdit)
				|| Forms.Tools.AuthenticationTypeHelper.IsActiveDirectoryIntegrated(authenticationLookUpEdit)
				? System.Security.Principal.WindowsIdentity.GetCurrent().Name :
				this.loginTextEdit.Text;

			// Checks run in order: open the connection, reject Azure, require login permission,
			// confirm the database is a repository; only if all pass is the field set and true
			// returned.
			try
			{
				DbConnection conn = new SqlConnection(connectionString);
				conn.Open();
				conn.Close();

				if (LicenseHelper.CheckIfRepositoryIsAzure(connectionString))
				{
					CustomMessageBoxForm.Show("User management in Azure is not yet supported in Administration Console and needs to be done manually." + Environment.NewLine
						+ $"<href={Links.AzureRepoGuide}>Check our guide</href> or <href={Links.SupportContact}>contact us</href>.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				Permissions.SetPermissions(connectionString, authenticationUser);

				if (Permissions.CanLogin == false)
				{
					CustomMessageBoxForm.Show("Please log in with account with <b>dbo</b> or <b>admins</b> role in the database or <b>sysadmin</b> role on the server", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				if (!LicenseHelper.CheckIfRepositoryIsValid(connectionString, this.databaseTextEdit.Text))
				{
					CustomMessageBoxForm.Show("The database you're connecting to is not a Brivitro repository." + Environment.NewLine
						+ $"To import metadata from another database, create a repository first. <href={Links.HowToDocumentSQLServerDatabase}>Learn more</href>" + Environment.NewLine
						+ $"If you were connecting to previously created Brivitro repository, <href={Links.SupportContact}>contact us</href>", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				this.connectionString = connectionString;
				return true;
			}
			catch (Exception ex)
			{
				// For SQL errors only the first entry's number picks the message, and that entry's
				// text goes in as detail; any other exception is shown through ShowException.
				SqlException sqlEx = ex as SqlException;
				if (sqlEx != null)
				{
					switch (sqlEx.Errors[0].Number)
					{
						// Host error.
						case 53:
							CustomMessageBoxForm.Show("Unable to connect to repository!\nCheck server name and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, sqlEx.Errors[0].Message);
							break;
						// Repository error.
						case 4060:
							CustomMessageBoxForm.Show("Unable to connect to repository!\nCheck repository name and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, sqlEx.Errors[0].Message);
							break;
						// Windows permissions error.
						case 18452:
							CustomMessageBoxForm.Show("Unable to connect to repository!\nCannot connect using windows credentials.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, sqlEx.Errors[0].Message);
							break;
						//Login/password error.
						case 18456:
							CustomMessageBoxForm.Show("Unable to connect to repository!\nCheck login and password and try again.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, sqlEx.Errors[0].Message);
							break;
						default:
							CustomMessageBoxForm.Show("Unable to connect to repository!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, sqlEx.Errors[0].Message);
							break;
					}
				}
				else
					CustomMessageBox.CustomMessageBoxForm.ShowException(ex, "Unable to connect to repository!", GeneralExceptionHandling.repositoryType, null, null, null, null, null, null, "Error");
			}
			// Reached only from the catch, after the error has been shown.
			return false;
		}

		private void loginButton_Click(object sender, EventArgs e)
		{
			this.Login();
		}

		private void textEdit_Enter(object sender, EventArgs e)
		{
			// Wired to the host, database, login and password boxes; selecting all text on entry
			// lets typing replace the old value.
			TextEdit te = (sender as TextEdit);
			te.SelectionStart = 0;
			te.SelectionLength = te.Text.Length;
		}

		private void loginPictureEdit_MouseClick(object sender, MouseEventArgs e)
		{
			// Right or middle clicks on the banner do nothing.
			if (e.Button != MouseButtons.Left) return;
			Links.OpenLink(Links.Brivitro);
		}

		private void authenticationLookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
			// Windows and Azure AD Integrated are handled alike: the login and password items are
			// disabled, and the typed login is stashed while the login box shows the current
			// account name. Switching directly between these two types stashes the displayed
			// account name. Example: typing "admin" and then choosing Windows stashes "admin", and
			// choosing SQL Server Authentication afterwards restores it.
			bool isWindowsAuth = AuthenticationTypeHelper.IsWindowsAuthentication(this.authenticationLookUpEdit) || AuthenticationTypeHelper.IsActiveDirectoryIntegrated(this.authenticationLookUpEdit);
			this.loginLayoutControlItem.Enabled = this.passwordLayoutControlItem.Enabled = !isWindowsAuth;
			if (isWindowsAuth)
			{
				lastProvidedLogin = this.loginTextEdit.Text;
				this.loginTextEdit.Text = WindowsIdentity.GetCurrent().Name;
			}
			else
				this.loginTextEdit.Text = lastProvidedLogin;
			// The password is cleared on every change of authentication type, whichever direction
			// the switch goes.
			this.passwordTextEdit.Text = string.Empty;
		}
	}
}
