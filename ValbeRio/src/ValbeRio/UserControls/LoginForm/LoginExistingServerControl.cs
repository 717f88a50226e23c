/*
 * Runs the page that connects to an existing repository on SQL Server. It checks the connection
 * fields, builds a connection string for the chosen connection mode, confirms that the target
 * database is a repository of a usable version, and then points the shared StaticData connection
 * at it. An attempt runs from Action or OpenRecent into ConnectToRepository, then TryLogin, then
 * Connect, which uses GetSqlServerRepositoryConnectionString and CheckRepositoryVersion. Connect
 * saves the previous StaticData connection in two fields before overwriting it, and
 * SetOldConnectionString puts it back when a later step fails. Success reaches the host through
 * the AfterSuccessfulLogin event, while areDetailsShown and PrepareHeader decide which layout rows
 * are visible.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using ValbeRio.Classes;
using ValbeRio.Data.MetadataServer;
using ValbeRio.DatabasesSupport;
using ValbeRio.Enums;
using ValbeRio.Forms;
using ValbeRio.Forms.Tools;
using ValbeRio.Tools;
using ValbeRio.Tools.Pannels;
using ValbeRio.Tools.UI;
using Brivitro.Data.Factories;
using Brivitro.DataProcessing.Classes;
using Brivitro.Shared.Enums;
using Brivitro.LicenseHelperLibrary.License;
using Brivitro.LicenseHelperLibrary.Repository;
using Brivitro.LicenseHelperLibrary.Exceptions;
using RecentProjectsLibrary;
using System;
using System.Windows.Forms;
using Brivitro.CustomMessageBox;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using ValbeRio.Data.EventArgsDef;
using ValbeRio.Tools.MessageBoxes;
using ValbeRio.Tools.Exceptions;
using DatabaseType = Brivitro.Data.Commands.Enums.DatabaseType;

namespace ValbeRio.UserControls.LoginForm
{
    public partial class LoginExistingServerControl : UserControl, IActionLoginControl, ILoginControl
    {
        /// <summary>
        /// The connection string and repository type that StaticData held before the latest Connect
        /// switched it. SetOldConnectionString restores them when the version or licence check
        /// fails, and does nothing while either is still unset.
        /// </summary>
        private string oldConnectionString;
        private DatabaseType? oldRepositoryType;

        /// <summary>
        /// Raised only by TabActivated, carrying IsNextButtonAvailable in a BoolEventArgs.
        /// </summary>
        public event EventHandler AllowNextChanged;
        /// <summary>
        /// Raised by Login, after TryLogin has hidden the wait form and Connect has returned true
        /// with a non-null licence key.
        /// </summary>
        public event Action<LicenseKey> AfterSuccessfulLogin;
        /// <summary>
        /// Consulted only when the repository is an older major version. With no subscriber,
        /// CheckRepositoryVersion treats the licence as valid.
        /// </summary>
        public event Func<LicenseKey, ConnectionParemeters, bool> CheckingLicense;
        /// <summary>
        /// Raised from the upgrade dialog with, in order, the server, database, login, password,
        /// save-password flag, authentication type and port text.
        /// </summary>
        public event Action<string, string, string, string, bool, AuthenticationType.AuthenticationTypeEnum, string> UpgradeRepository;

        /// <summary>
        /// Starts true to match the initial Hide details link text. Only ShowHideConnectionDetails
        /// flips it, and PrepareHeader, Focus and TabActivated read it.
        /// </summary>
        private bool areDetailsShown = true;

        public bool IsPrevButtonVisible { get; set; } = true;
        public bool IsNextButtonVisible { get; set; } = true;
        public bool IsPrevButtonAvailable { get; set; } = true;
        public bool IsNextButtonAvailable { get; set; } = true;
        public bool ContinueFocusNavigation { get; set; }
        /// <summary>
        /// True only while focus is in the server, port, login, password or database editor.
        /// Pressing Enter in either lookup or in the save-password box therefore does not trigger
        /// the next action.
        /// </summary>
        public bool AllowEnterNextAction => serverNameTextEdit.ContainsFocus || portTextEdit.ContainsFocus || loginTextEdit.ContainsFocus || passwordTextEdit.ContainsFocus || databaseButtonEdit.ContainsFocus;

        /// <summary>
        /// Stashed when integrated authentication is chosen and written back when the user switches
        /// away from it (see authenticationLookUpEdit_EditValueChanged).
        /// </summary>
        private string lastProvidedLogin = string.Empty;
        /// <summary>
        /// One error provider shared by every Validate method, so marks from the full check and
        /// from the per-field change handlers land in the same place.
        /// </summary>
        private DXErrorProvider connectErrorProvider;

        private bool lastProvidedSavePassword;
        private string lastProvidedPassword;

        public LoginExistingServerControl()
        {
            // Must run first, because every line below touches controls created there.
            InitializeComponent();
            BackColor = SkinColors.ControlColorFromSystemColors;

            titleLabelControl.ForeColor = SkinsManager.CurrentSkin.LoginFormTitleForeColor;
            layoutControl1.BackColor = SkinColors.ControlColorFromSystemColors;

            serverNameLabelControl.ForeColor = SkinColors.ControlForeColorFromSystemColors;
            portLabelControl.ForeColor = SkinColors.ControlForeColorFromSystemColors;
            windowsAuthenticationLabelControl.ForeColor = SkinColors.ControlForeColorFromSystemColors;
            loginLabelControl.ForeColor = SkinColors.ControlForeColorFromSystemColors;
            passwordLabelControl.ForeColor = SkinColors.ControlForeColorFromSystemColors;
            passwordCheckEdit.ForeColor = SkinColors.ControlForeColorFromSystemColors;
            databaseLabelControl.ForeColor = SkinColors.ControlForeColorFromSystemColors;
            connectionModeLabelControl.ForeColor = SkinColors.ControlForeColorFromSystemColors;

            connectErrorProvider = new DXErrorProvider();
            connectErrorProvider.ClearErrors();
            // Fills the connection-mode lookup, then selects the default mode by its string value.
            // This matches how StringToTypeOrDefault later reads EditValue back as a string.
            SqlServerConnectionMode.SetSqlServerConnectionMode(this.connectionModeLookUpEdit);
            this.connectionModeLookUpEdit.EditValue = SqlServerConnectionModeEnum.DefaultModeString;
            // The authentication data source is created before it is bound to the lookup.
            Authentication.CreateAuthenticationDataSource();
            Authentication.SetAuthenticationDataSource(authenticationLookUpEdit);
        }

        public string NextButtonText => "Connect";

        public string PrevButtonText => "< Back";

        /// <summary>
        /// Collapses the detail rows only when they are shown, so a second call does not expand
        /// them again. The header is refreshed either way.
        /// </summary>
        public void HideConnectionDetails()
        {
            if (areDetailsShown)
            {
                ShowHideConnectionDetails();
            }

            PrepareHeader();
        }

        /// <summary>
        /// Mirror of HideConnectionDetails: it expands only when collapsed and always refreshes the
        /// header.
        /// </summary>
        public void ShowConnectionDetails()
        {
            if (!areDetailsShown)
            {
                ShowHideConnectionDetails();
            }

            PrepareHeader();
        }

        /// <summary>
        /// Flips the flag only. The rows and the link text change when PrepareHeader runs, which
        /// every caller in this class does right after.
        /// </summary>
        public void ShowHideConnectionDetails()
        {
            areDetailsShown = !areDetailsShown;
        }

        /// <summary>
        /// Sets the title and link text, then shows or hides the server, port, database and
        /// connection-mode rows with their spacers. The authentication, login, password and
        /// save-password rows are never touched here, so they stay visible in the collapsed view.
        /// </summary>
        private void PrepareHeader()
        {
            if (areDetailsShown)
            {
                titleLabelControl.Text = "Connect to repository";
                detailsLabelControl.Text = "<href>Hide details</href>";
            }
            else
            {
                detailsLabelControl.Text = "<href>Show details</href>";
                // The collapsed title shows database@server only when both fields are filled; for
                // database Sales on server srv01 it reads Connect to repository (Sales@srv01). If
                // either is empty, the title keeps whatever text it had before.
                if (!string.IsNullOrEmpty(databaseButtonEdit.Text) && !string.IsNullOrEmpty(serverNameTextEdit.Text))
                {
                    titleLabelControl.Text = $"Connect to repository ({databaseButtonEdit.Text}@{serverNameTextEdit.Text})";
                }
            }

            DevExpress.XtraLayout.Utils.LayoutVisibility layoutVisibility = areDetailsShown ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            serverNameLabelControlLayoutControlItem.Visibility = layoutVisibility;
            serverNameTextEditLayoutControlItem.Visibility = layoutVisibility;
            portLabelControlLayoutControlItem.Visibility = layoutVisibility;
            portTextEditLayoutControlItem.Visibility = layoutVisibility;
            defaultPortLabelControlLayoutControlItem.Visibility = layoutVisibility;
            portEmptySpaceItem.Visibility = layoutVisibility;
            portWindowsAuthenticationSeparatorEmptySpaceItem.Visibility = layoutVisibility;
            savePasswordDatabaseSeparatorEmptySpaceItem.Visibility = layoutVisibility;
            databaseLabelControlLayoutControlItem.Visibility = layoutVisibility;
            databaseButtonEditLayoutControlItem.Visibility = layoutVisibility;
            connectionModeLabelControlLayoutControlItem.Visibility = layoutVisibility;
            connectionModeLookUpEditLayoutControlItem.Visibility = layoutVisibility;
        }

        /// <summary>
        /// The link toggles the flag and redraws in one step.
        /// </summary>
        private void detailsLabelControl_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            ShowHideConnectionDetails();
            PrepareHeader();
        }

        /// <summary>
        /// Runs the full connect sequence against the parent form. Success reaches the host through
        /// AfterSuccessfulLogin, raised inside TryLogin, while the returned ActionResult is a new
        /// default instance.
        /// </summary>
        public ActionResult Action()
        {
            bool upgradeCancelled;
            ConnectToRepository(out upgradeCancelled, this.ParentForm, out bool isLicenseValid, out RepositoryVersionEnum.RepositoryVersion versionMatch);

            return new ActionResult();
        }

        /// <summary>
        /// This page always reports the same command.
        /// </summary>
        public LoginTabCommandEnum.LoginTabCommand GetNextCommand()
        {
            return LoginTabCommandEnum.LoginTabCommand.OpenServer;
        }

        /// <summary>
        /// Uses &amp;= rather than &amp;&amp;, so every validator runs and marks its own field even
        /// after an earlier one fails. The login is required only for non-integrated
        /// authentication, and the password is not checked here.
        /// </summary>
        private bool ValidateRequiredFields()
        {
            bool isValid = true;

            isValid &= ValidateHost();
            isValid &= ValidateDatabase();

            if (!Authentication.IsWindowsAuthentication(authenticationLookUpEdit) && !Authentication.IsActiveDirectoryIntegrated(authenticationLookUpEdit))
            {
                isValid &= ValidateLogin();
            }

            isValid &= ValidatePort();

            return isValid;
        }

        /// <summary>
        /// Each Validate helper hands its editor to ValidateFields.ValidateEdit with the shared
        /// provider and a field key. The full check passes the default false for acceptEmptyValue;
        /// the change handlers pass true.
        /// </summary>
        private bool ValidatePort(bool acceptEmptyValue = false)
        {
            return ValidateFields.ValidateEdit(portTextEdit, connectErrorProvider, "port", acceptEmptyValue);
        }

        private bool ValidateHost(bool acceptEmptyValue = false)
        {
            return ValidateFields.ValidateEdit(serverNameTextEdit, connectErrorProvider, "host", acceptEmptyValue);
        }

        private bool ValidatePassword(bool acceptEmptyValue = false)
        {
            return ValidateFields.ValidateEdit(passwordTextEdit, connectErrorProvider, "password", acceptEmptyValue);
        }

        private bool ValidateDatabase(bool acceptEmptyValue = false)
        {
            return ValidateFields.ValidateEdit(databaseButtonEdit, connectErrorProvider, "database", acceptEmptyValue);
        }

        private bool ValidateLogin(bool acceptEmptyValue = false)
        {
            return ValidateFields.ValidateEdit(loginTextEdit, connectErrorProvider, "login", acceptEmptyValue);
        }

        /// <summary>
        /// Selects the editor's whole text on entry. It is wired to the server, login and password
        /// editors.
        /// </summary>
        private void fullTextSelectionTextEdit_Enter(object sender, EventArgs e)
        {
            (sender as TextEdit).SelectionStart = 0;
            (sender as TextEdit).SelectionLength = (sender as TextEdit).Text.Length;
        }

        /// <summary>
        /// Revalidates while typing with acceptEmptyValue set, unlike the strict check
        /// ValidateRequiredFields runs before connecting.
        /// </summary>
        private void hostTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateHost(true);
        }

        private void portTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidatePort(true);
        }

        private void loginTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateLogin(true);
        }

        private void databaseButtonEdit_EditValueChanged(object sender, EventArgs e)
        {
            ValidateDatabase(true);
        }

        /// <summary>
        /// Fills the port with the default that the shared enum reports for SQL Server. The editor
        /// itself accepts only digits, at most five.
        /// </summary>
        private void defaultPortLabelControl_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            portTextEdit.Text = DatabaseTypeEnum.GetDefaultPort(SharedDatabaseTypeEnum.DatabaseType.SqlServer);
        }

        /// <summary>
        /// Lists the server's databases for the database picker. A port that fails to parse leaves
        /// port at 0. The string is built with an empty database and showMessages false; in
        /// EncryptConnectionIfPossible mode the builder still probes the server, but this method
        /// does not read that status.
        /// </summary>
        private void databaseButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            int.TryParse(portTextEdit.Text, out int port);
            RepositoryExistsStatusEnum? connectionResult;
            Exception exception;
            string connectionString = GetSqlServerRepositoryConnectionString(string.Empty, DatabaseType.SQLServer, serverNameTextEdit.Text, loginTextEdit.Text, passwordTextEdit.Text, AuthenticationType.GetTypeByIndex(Authentication.GetIndex(authenticationLookUpEdit)), port, string.Empty, SqlServerConnectionModeEnum.StringToTypeOrDefault(connectionModeLookUpEdit.EditValue as string), out connectionResult, out exception, false);

            try
            {
                var databases = GetRepositories(connectionString);
                CommonFunctionsDatabase.SetWaitFormVisibility(StaticData.splashScreenManager, false);

                // A null list means GetRepositories failed and has already shown the error, so the
                // picker is skipped.
                if (databases == null)
                {
                    return;
                }

                ListForm databasesListForm = new ListForm(databases.ToList(), "Available databases");

                // Only an OK result writes the chosen name back into the database field.
                if (databasesListForm.ShowDialog(this, true) != DialogResult.OK)
                {
                    return;
                }

                databaseButtonEdit.Text = databasesListForm.SelectedValue;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Fills the fields from a recent-project entry and connects straight away only when the
        /// entry has complete connection info. Otherwise it returns true with the fields filled so
        /// the user can finish them, and the out values keep their defaults.
        /// </summary>
        internal bool OpenRecent(RecentProject project, out bool upgradeCancelled, IWin32Window parentForm, out bool isLicenseValid, out RepositoryVersionEnum.RepositoryVersion versionMatch)
        {
            upgradeCancelled = false;
            isLicenseValid = true;
            versionMatch = RepositoryVersionEnum.RepositoryVersion.NotSupported;
            serverNameTextEdit.Text = project.Server;
            databaseButtonEdit.Text = project.Database;
            // An empty port text falls back to 1433.
            portTextEdit.Text = String.IsNullOrEmpty(project.Port.ToString()) ? "1433" : project.Port.ToString();
            // Setting EditValue can raise authenticationLookUpEdit_EditValueChanged, which
            // rewrites the login, password and save-password box. The project values written below
            // are therefore the ones that remain.
            authenticationLookUpEdit.EditValue = AuthenticationType.GetLookupIndex(AuthenticationType.StringToType(project.AuthenticationType));

            // For Windows or integrated directory authentication, no login or password is restored
            // and saving a password is disabled.
            if (Authentication.IsWindowsAuthentication(project.AuthenticationType) || Authentication.IsActiveDirectoryIntegrated(project.AuthenticationType))
            {
                passwordCheckEdit.Enabled = passwordCheckEdit.Checked = false;
            }
            else
            {
                loginTextEdit.Text = project.Login;
                // SetPassword decrypts the stored value. If decryption fails, the field ends up
                // empty and receives focus just below.
                SetPassword(project.Password);

                if (String.IsNullOrEmpty(passwordTextEdit.Text))
                {
                    passwordTextEdit.Focus();
                }

                passwordCheckEdit.Checked = project.IsPasswordSaved;
                passwordCheckEdit.Enabled = !Authentication.IsWindowsAuthentication(authenticationLookUpEdit) && !Authentication.IsActiveDirectoryIntegrated(authenticationLookUpEdit);
            }

            // An unparsable or missing mode string falls back to the default mode.
            this.connectionModeLookUpEdit.EditValue = SqlServerConnectionModeEnum.StringParsedOrDefault(project.ConnectionMode);

            if (project.HasCompleteConnectionInfo)
            {
                if (!ConnectToRepository(out upgradeCancelled, parentForm, out isLicenseValid, out versionMatch))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Keeps the password only when the save-password box is checked.
        /// </summary>
        internal void ClearPasswordTextEdit()
        {
            if (!passwordCheckEdit.Checked)
            {
                passwordTextEdit.Text = string.Empty;
            }
        }

        /// <summary>
        /// Opens a connection, reads database names and returns them, with the wait form shown
        /// meanwhile. On any exception it hides the wait form, shows the message and returns null.
        /// </summary>
        private IEnumerable<string> GetRepositories(string connectionString)
        {
            try
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(StaticData.splashScreenManager, true);
                List<string> databases = new List<string>();

                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    connection.Open();

                    // Keeps writable databases in state 0 (online), excludes the database the
                    // connection is in and the system databases with ids 1 to 4, and sorts the
                    // result by name.
                    const string SQL = @"SELECT [name]
                                    FROM [sys].[databases]
                                    WHERE [state] = 0
                                        AND is_read_only = 0
                                        AND [name] <> DB_NAME()
                                        AND [database_id] > 4
                                    ORDER BY [name];";

                    using (SqlCommand connectionCommand = new SqlCommand(SQL, connection))
                    {
                        using (SqlDataReader dataReader = connectionCommand?.ExecuteReader())
                        {
                            while (dataReader != null && dataReader.Read())
                            {
                                // Rows with a NULL name are skipped.
                                if (dataReader[0] != null && !(dataReader[0] is DBNull))
                                {
                                    databases.Add(dataReader[0]?.ToString());
                                }
                            }
                        }
                    }
                }

                // The wait form is hidden on both the success path and the error path of this
                // method.
                CommonFunctionsDatabase.SetWaitFormVisibility(StaticData.splashScreenManager, false);

                return databases;
            }
            catch (Exception exception)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(StaticData.splashScreenManager, false);
                GeneralMessageBoxesHandling.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, parentForm: this.FindForm());
            }

            return null;
        }

        /// <summary>
        /// Builds a connection string for the selected mode, where null means the default mode. The
        /// two forced-encryption modes differ only in an extra trailing flag and leave
        /// connectionResult null, so Connect probes the repository itself. A mode outside the three
        /// cases returns null.
        /// </summary>
        private string GetSqlServerRepositoryConnectionString(string database, DatabaseType repositoryType, string host, string login, string password, AuthenticationType.AuthenticationTypeEnum authenticationType, int? port, string serviceName, SqlServerConnectionModeEnum.SqlServerConnectionMode? sqlServerConnectionMode, out RepositoryExistsStatusEnum? connectionResult, out Exception exception, bool showMessages)
        {
            sqlServerConnectionMode = sqlServerConnectionMode ?? SqlServerConnectionModeEnum.DefaultMode;
            connectionResult = null;
            exception = null;
            string connectionString = null;

            switch (sqlServerConnectionMode.Value)
            {
                case SqlServerConnectionModeEnum.SqlServerConnectionMode.ForceEncryptionRequireTrustedCertificate:
                    connectionString = Connections.GetConnectionString(Assembly.GetExecutingAssembly().GetName().Name, database, repositoryType, host, login, password, authenticationType, port, serviceName, true, true, false, false, true);
                    break;
                case SqlServerConnectionModeEnum.SqlServerConnectionMode.ForceEncryptionTrustServerCertificate:
                    connectionString = Connections.GetConnectionString(Assembly.GetExecutingAssembly().GetName().Name, database, repositoryType, host, login, password, authenticationType, port, serviceName, true, true, false, false, true, true);
                    break;
                // Probes the repository with the first string. Only if that probe reports Error is
                // the string rebuilt with the fourteenth flag false and probed again, and the
                // second status is the one returned.
                case SqlServerConnectionModeEnum.SqlServerConnectionMode.EncryptConnectionIfPossible:

                    connectionString = Connections.GetConnectionString(Assembly.GetExecutingAssembly().GetName().Name, database, repositoryType, host, login, password, authenticationType, port, serviceName, true, true, false, false, true, true);
                    connectionResult = Forms.Tools.LoginHelper.CheckIfRepositoryExists(connectionString, database, ref exception, showMessages, this.FindForm());

                    if (connectionResult == RepositoryExistsStatusEnum.Error)
                    {
                        connectionString = Connections.GetConnectionString(Assembly.GetExecutingAssembly().GetName().Name, database, repositoryType, host, login, password, authenticationType, port, serviceName, true, true, false, false, false, true);
                        connectionResult = Forms.Tools.LoginHelper.CheckIfRepositoryExists(connectionString, database, ref exception, showMessages, this.FindForm());
                    }

                    break;
            }

            return connectionString;
        }

        /// <summary>
        /// Refills the fields from the last saved connection only when forced or when the server
        /// field is still empty, so values the user already typed survive. Authentication is set
        /// before the save-password state so that state reads the new lookup value. The password
        /// text is not filled here (see SetDecryptedPassword), and the saved encrypted password is
        /// cleared at the end.
        /// </summary>
        public void AutoFillLastLoginData(bool lastRepoCreatorPassword, bool forceReloadValues = false)
        {
            if (forceReloadValues || string.IsNullOrEmpty(serverNameTextEdit.Text))
            {
                serverNameTextEdit.Text = LastConnectionInfo.LOGIN_INFO.BrivitroHost;
                databaseButtonEdit.Text = LastConnectionInfo.LOGIN_INFO.BrivitroDatabase;
                loginTextEdit.Text = LastConnectionInfo.LOGIN_INFO.BrivitroLogin;
                authenticationLookUpEdit.EditValue = AuthenticationType.GetLookupIndex(AuthenticationType.StringToType(LastConnectionInfo.LOGIN_INFO.AuthenticationType));
                passwordCheckEdit.Enabled = !Authentication.IsWindowsAuthentication(authenticationLookUpEdit) && !Authentication.IsActiveDirectoryIntegrated(authenticationLookUpEdit);
                passwordCheckEdit.Checked = lastRepoCreatorPassword;
                // Same fallback port as OpenRecent when nothing was saved.
                portTextEdit.Text = string.IsNullOrEmpty(LastConnectionInfo.LOGIN_INFO.Port) ? "1433" : LastConnectionInfo.LOGIN_INFO.Port;
                connectionModeLookUpEdit.EditValue = SqlServerConnectionModeEnum.StringParsedOrDefault(LastConnectionInfo.LOGIN_INFO.BrivitroConnectionMode);
                LastConnectionInfo.LOGIN_INFO.BrivitroPasswordEncrypted = null;
            }
        }

        /// <summary>
        /// Any failure while decrypting leaves the field empty instead of throwing.
        /// </summary>
        private void SetPassword(string password)
        {
            try
            {
                passwordTextEdit.Text = new SimpleAES().DecryptString(password);
            }
            catch
            {
                passwordTextEdit.Text = String.Empty;
            }
        }

        /// <summary>
        /// The out values are assigned up front because a validation failure returns early. The
        /// port text goes through PrepareValue.ToInt, and the service name is always null for SQL
        /// Server.
        /// </summary>
        public bool ConnectToRepository(out bool upgradeCancelled, IWin32Window parentForm, out bool isLicenseValid, out RepositoryVersionEnum.RepositoryVersion versionMatch)
        {
            upgradeCancelled = false;
            isLicenseValid = true;
            versionMatch = RepositoryVersionEnum.RepositoryVersion.NotSupported;
            if (!ValidateRequiredFields())
            {
                GeneralMessageBoxesHandling.Show("Required fields are not filled in.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, parentForm: this.FindForm());
                return false;
            }
            return TryLogin(databaseButtonEdit.Text, DatabaseType.SQLServer, serverNameTextEdit.Text, loginTextEdit.Text, passwordTextEdit.Text, AuthenticationType.GetTypeByIndex(Authentication.GetIndex(authenticationLookUpEdit)), PrepareValue.ToInt(portTextEdit.Text), null, SqlServerConnectionModeEnum.StringToTypeOrDefault(connectionModeLookUpEdit.EditValue as string), out upgradeCancelled, parentForm, out isLicenseValid, out versionMatch);
        }

        /// <summary>
        /// Wraps Connect with the wait form and error dialogs. A false result or a null key both
        /// count as failure. Only on success is StaticData.Host set and AfterSuccessfulLogin
        /// raised, after the wait form is hidden. Licence-type and key exceptions get their own
        /// dialogs, and any other exception goes to GeneralExceptionHandling.
        /// </summary>
        private bool TryLogin(string database, DatabaseType repositoryType, string host, string login, string password, AuthenticationType.AuthenticationTypeEnum authenticationType, int? port, string serviceName, SqlServerConnectionModeEnum.SqlServerConnectionMode? sqlServerConnectionMode, out bool upgradeCancelled, IWin32Window parentForm, out bool isLicenseValid, out RepositoryVersionEnum.RepositoryVersion versionMatch)
        {
            upgradeCancelled = false;
            isLicenseValid = true;
            versionMatch = RepositoryVersionEnum.RepositoryVersion.NotSupported;
            
            sqlServerConnectionMode = sqlServerConnectionMode ?? SqlServerConnectionModeEnum.DefaultMode;
            try
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(StaticData.splashScreenManager, true);

                LicenseKey licenseKey = null;
                bool result = Connect(database, repositoryType, host, login, password, authenticationType, port, serviceName, sqlServerConnectionMode, ref licenseKey, out upgradeCancelled, parentForm, out isLicenseValid, out versionMatch);
                // Set before the result is checked, so it holds the attempted database even after
                // a failed login.
                StaticData.Database = database;

                if (!result || licenseKey == null)
                {
                    CommonFunctionsDatabase.SetWaitFormVisibility(StaticData.splashScreenManager, false);
                    return false;
                }

                StaticData.Host = host;
                CommonFunctionsDatabase.SetWaitFormVisibility(StaticData.splashScreenManager, false);
                Login(licenseKey);

                return true;
            }
            catch (UnknownLicenseTypeException ex)
            {
                CustomMessageBoxForm.Show("Unknown license type", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message);
            }
            catch (IncorrectKeyException ex)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(StaticData.splashScreenManager, false);
                
                // The inner exception's text is preferred for the details when there is one.
                if (ex.InnerException != null)
                {
                    GeneralMessageBoxesHandling.Show("Incorrect key", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.InnerException.ToString(), parentForm: this.FindForm());
                }
                else
                {
                    GeneralMessageBoxesHandling.Show("Incorrect key", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString(), parentForm: this.FindForm());
                }
            }
            catch (Exception exc)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(StaticData.splashScreenManager, false);
                GeneralExceptionHandling.Handle(exc, this.FindForm());
            }
            return false;
        }

        private void Login(LicenseKey licenseKey)
        {
            this.AfterSuccessfulLogin?.Invoke(licenseKey);
        }

        /// <summary>
        /// Checks the server database, switches StaticData to it, verifies the version and licence,
        /// and records the connection as recent. Until the switch nothing shared is changed, so an
        /// early failure only returns false. After the switch, the version and licence failures
        /// call SetOldConnectionString.
        /// </summary>
        private bool Connect(string database, DatabaseType repositoryType, string host, string login, string password, AuthenticationType.AuthenticationTypeEnum authenticationType, int? port, string serviceName, SqlServerConnectionModeEnum.SqlServerConnectionMode? sqlServerConnectionMode, ref LicenseKey licenseKey, out bool upgradeCancelled, IWin32Window parentForm, out bool isLicenseValid, out RepositoryVersionEnum.RepositoryVersion versionMatch)
        {
            upgradeCancelled = false;
            isLicenseValid = true;
            versionMatch = RepositoryVersionEnum.RepositoryVersion.NotSupported;
            bool isFile = false;
            string connectionString = null;
            RepositoryExistsStatusEnum? repositoryExists = null;
            Exception exception = null;
            sqlServerConnectionMode = sqlServerConnectionMode ?? SqlServerConnectionModeEnum.DefaultMode;

            connectionString = GetSqlServerRepositoryConnectionString(database, repositoryType, host, login, password, authenticationType, port, serviceName, sqlServerConnectionMode, out repositoryExists, out exception, true);

            // SQL Server CE is treated as a file repository and skips the existence and validity
            // checks below; this page always passes SQLServer.
            if (repositoryType == DatabaseType.SQLServerCE)
            {
                isFile = true;
            }

            if (!isFile)
            {
                // Only the EncryptConnectionIfPossible mode leaves a status from the builder, so
                // the other modes are probed here.
                if (!repositoryExists.HasValue)
                {
                    repositoryExists = Forms.Tools.LoginHelper.CheckIfRepositoryExists(connectionString, database, ref exception, true, this.FindForm());
                }

                // A missing database stops here. The probe above was asked to show its own
                // messages.
                if (repositoryExists == RepositoryExistsStatusEnum.NotExists)
                {
                    return false;
                }
                else if (repositoryExists == RepositoryExistsStatusEnum.Error)
                {
                    List<string> exceptions = new List<string>();
                    exceptions.Add(exception?.Message);
                    exceptions.Add(exception?.InnerException?.Message);
                    // The headline shows the inner exception's message if there is one, otherwise
                    // the outer one. The details list both, separated by blank lines.
                    string exceptionString = Environment.NewLine + Environment.NewLine + (exception.InnerException?.Message != null ? exception.InnerException.Message : exception.Message);

                    GeneralMessageBoxesHandling.Show("Unable to connect to repository." + exceptionString, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, detailsContent: String.Join(Environment.NewLine + Environment.NewLine, exceptions) ?? "", detailsButton: DetailsButton.Auto, parentForm: this.FindForm());
                    return false;
                }
                else if (!LicenseHelper.CheckIfRepositoryIsValid(connectionString, database))
                {
                    CustomMessageBoxForm.Show("The database you're connecting to is not a Brivitro repository." + Environment.NewLine +
                        $"To import metadata from another database, create a repository first. <href={Links.HowToDocumentSQLServerDatabase}>Learn more</href>" + Environment.NewLine +
                        $"If you were connecting to previously created Brivitro repository, <href={Links.SupportContact}>contact us</href>", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            // Runs a query through the commands for the new string before any shared state
            // changes. If it throws, TryLogin's handler catches it while StaticData is still
            // untouched.
            CommandsFactory.GetCommands(repositoryType, connectionString).Select.Repository.GetAllVersions(null);

            // The current connection is saved before being replaced. The new one is recorded as
            // last valid even if the version check below rejects it, and
            // SetLastValidConnectionString reads those two values.
            oldConnectionString = StaticData.BrivitroConnectionString;
            oldRepositoryType = StaticData.RepositoryType;
            StaticData.BrivitroLastValidConnectionString = connectionString;
            StaticData.LastValidRepositoryType = repositoryType;
            // Initialize and ReloadClasses must come before BrivitroConnectionString is set.
            // CheckRepositoryVersion and the licence lookup then read the new connection through
            // StaticData.
            StaticData.Initialize(repositoryType, connectionString);
            DB.ReloadClasses();


            StaticData.BrivitroConnectionString = connectionString;
            StaticData.Host = host;
            StaticData.RepositoryType = repositoryType;
            // Licences are reinitialised from the commands built for the new connection.
            Licenses.Initialize(StaticData.Commands);


            // A rejected or unupgraded version rolls StaticData back to the saved connection.
            if (!CheckRepositoryVersion(out upgradeCancelled, parentForm, out isLicenseValid, out versionMatch))
            {
                SetOldConnectionString();
                return false;
            }

            // The licence is looked up for the current Windows identity under integrated
            // authentication, and for the typed login otherwise.
            string userSql = ValbeRio.Classes.Authentication.IsWindowsAuthentication(authenticationLookUpEdit) || ValbeRio.Classes.Authentication.IsActiveDirectoryIntegrated(authenticationLookUpEdit) ? WindowsIdentity.GetCurrent().Name : login;
            licenseKey = Forms.Tools.LoginHelper.GetLicenseKey(isFile, userSql);
            // No key means the licence lookup failed, so the previous connection is restored.
            if (licenseKey == null) // incorrect license key
            {
                SetOldConnectionString();
                return false;
            }

            RecentProject recentProject;

            // File repositories store only their path. Server connections save host, database,
            // login, authentication, mode and port as the last connection info, and add a recent
            // entry carrying the password encrypted with SimpleAES.
            if (repositoryType == DatabaseType.SQLServerCE)
            {
                LastConnectionInfo.SetFileProjectPath(database);
                recentProject = new RecentProject(database);
            }
            else
            {
                LastConnectionInfo.SetValues(host, database, login, authenticationType, SqlServerConnectionModeEnum.TypeToString(sqlServerConnectionMode), port);
                LastConnectionInfo.Password = passwordTextEdit.Text;
                recentProject = new RecentProject(database, host, login, AuthenticationType.TypeToString(authenticationType), SqlServerConnectionModeEnum.TypeToString(sqlServerConnectionMode), port, new SimpleAES().EncryptToString(password), passwordCheckEdit.Enabled = passwordCheckEdit.Checked, SkinsManager.CurrentSkin.ListSelectionForeColor);
            }

            // The recent-projects list is updated only after every check above has passed.
            RecentProjectsHelper.Add(recentProject);

            return true;
        }

        /// <summary>
        /// Reapplies the saved connection in the same order Connect uses. When no earlier
        /// connection was recorded, nothing happens and StaticData keeps the values Connect set.
        /// </summary>
        public void SetOldConnectionString()
        {
            if (this.oldRepositoryType != null && !String.IsNullOrEmpty(this.oldConnectionString))
            {
                StaticData.Initialize(this.oldRepositoryType.Value, this.oldConnectionString);
                DB.ReloadClasses();
                StaticData.BrivitroConnectionString = this.oldConnectionString;
                StaticData.RepositoryType = this.oldRepositoryType.Value;
                Licenses.Initialize(StaticData.Commands);
            }
        }

        /// <summary>
        /// Requires that Connect has recorded a last valid connection at least once, because
        /// LastValidRepositoryType.Value throws when it is null.
        /// </summary>
        public void SetLastValidConnectionString()
        {
            StaticData.Initialize(StaticData.LastValidRepositoryType.Value, StaticData.BrivitroLastValidConnectionString);
            DB.ReloadClasses();
            StaticData.BrivitroConnectionString = StaticData.BrivitroLastValidConnectionString;
            StaticData.RepositoryType = StaticData.LastValidRepositoryType.Value;
            Licenses.Initialize(StaticData.Commands);
        }

        /// <summary>
        /// Reads the repository version and compares it with the running program.
        /// CompareRepositoryVersion reads StaticData.BrivitroConnectionString, which is why Connect
        /// sets that value before calling here.
        /// </summary>
        private bool CheckRepositoryVersion(out bool upgradeCancelled, IWin32Window parentForm, out bool isLicenseValid, out RepositoryVersionEnum.RepositoryVersion versionMatch)
        {
            upgradeCancelled = false;
            isLicenseValid = true;
            versionMatch = RepositoryVersionEnum.RepositoryVersion.NotSupported;

            RepositoryVersion repositoryVersion = null;
            if (!Forms.Tools.LoginHelper.GetRepositoryVersion(out repositoryVersion, this.FindForm()))
            {
                return false;
            }

            repositoryVersion.GetMatchingRepositoryVersion(ProgramVersion.Major, ProgramVersion.Minor, ProgramVersion.Build, ProgramVersion.ReleaseType);
            versionMatch = StaticData.LicenseHelper.CompareRepositoryVersion(StaticData.BrivitroConnectionString, ProgramVersion.Major, ProgramVersion.Minor, ProgramVersion.Build);

            if (!repositoryVersion.Stable)
            {
                // Any answer but Yes stops the connection, including a null result.
                GeneralMessageBoxesHandling.HandlingDialogResult result = GeneralMessageBoxesHandling.Show("Repository is unstable and may cause errors. It is recommended to restore it from backup before starting work with Brivitro. Do you want to continue anyway?", "Error", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, parentForm: this.FindForm());
                if (result?.DialogResult != DialogResult.Yes)
                {
                    return false;
                }
            }

            // An older major version always returns false, so Connect restores the previous
            // connection. The upgrade dialog appears only when the licence check passes, and the
            // key is looked up for the typed login even under integrated authentication.
            if (versionMatch == RepositoryVersionEnum.RepositoryVersion.OlderMajor)
            {
                string databaseName = databaseButtonEdit.Text;
                string login = loginTextEdit.Text;
                LicenseKey licenseKey = Forms.Tools.LoginHelper.GetLicenseKey(false, login);

                isLicenseValid = CheckingLicense?.Invoke(licenseKey, new ConnectionParemeters(StaticData.RepositoryType, StaticData.BrivitroConnectionString)) ?? true;

                if (isLicenseValid)
                {
                    UpgradeForm upgradeForm = new UpgradeForm(repositoryVersion, false, databaseName);
                    upgradeForm.UpgradeRepositoryClicked += (s, e) =>
                    {
                        UpgradeRepository?.Invoke(serverNameTextEdit.Text, databaseButtonEdit.Text, loginTextEdit.Text, passwordTextEdit.Text, passwordCheckEdit.Checked, AuthenticationType.GetTypeByIndex(Authentication.GetIndex(authenticationLookUpEdit)), portTextEdit.Text);
                    };
                    // upgradeCancelled is true for any dialog result other than OK. The dialog is
                    // owned by the form passed in, or by ParentForm when none is passed.
                    upgradeCancelled = !(upgradeForm.ShowDialog((parentForm) ?? this.ParentForm) == DialogResult.OK);

                }
                return false;
            }
            else if (!StaticData.LicenseHelper.CheckRepositoryVersion(StaticData.BrivitroConnectionString, ProgramVersion.Major, ProgramVersion.Minor, ProgramVersion.Build, false, out versionMatch))
            {
                // Other versions are judged by the licence helper, which also overwrites
                // versionMatch with its own result.
                return false;
            }

            return true;
        }

        /// <summary>
        /// Selects the first empty field among server, database, login and password, ignoring
        /// surrounding spaces. If all are filled, focus stays where it is. Unlike TabActivated, it
        /// ignores the port and the authentication type.
        /// </summary>
        public void SetFocus()
        {
            if (String.IsNullOrEmpty(serverNameTextEdit.Text.Trim()))
            {
                serverNameTextEdit.Select();
            }
            else
            {
                if (String.IsNullOrEmpty(databaseButtonEdit.Text.Trim()))
                {
                    databaseButtonEdit.Select();
                }
                else if (String.IsNullOrEmpty(loginTextEdit.Text.Trim()))
                {
                    loginTextEdit.Select();
                }
                else if (String.IsNullOrEmpty(passwordTextEdit.Text.Trim()))
                {
                    passwordTextEdit.Select();
                }
            }
        }

        /// <summary>
        /// Moving forward puts focus on the first visible editor and moving back on the last one,
        /// with areDetailsShown deciding which rows count. It always returns true.
        /// </summary>
        public bool Focus(bool forward)
        {
            if (forward)
            {
                if (areDetailsShown)
                {
                    serverNameTextEdit.Focus();
                }
                else
                {
                    authenticationLookUpEdit.Focus();
                }

                return true;
            }
            else
            {
                if (areDetailsShown)
                {
                    connectionModeLookUpEdit.Focus();
                }
                else
                {
                    passwordCheckEdit.Focus();
                }

                return true;
            }
        }

        /// <summary>
        /// Takes a plain-text password, unlike SetPassword, which decrypts first.
        /// </summary>
        public void SetDecryptedPassword(string password)
        {
            passwordTextEdit.Text = password;
        }

        /// <summary>
        /// Announces the Next-button state, then focuses the first empty field in server, port,
        /// login, password, database order, skipping login and password under integrated
        /// authentication. When everything is filled, SQL authentication focuses the password and
        /// integrated authentication the server.
        /// </summary>
        public void TabActivated()
        {
            AllowNextChanged?.Invoke(this, new BoolEventArgs(IsNextButtonAvailable));

            if (areDetailsShown)
            {
                if (string.IsNullOrEmpty(serverNameTextEdit.Text))
                {
                    serverNameTextEdit.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(portTextEdit.Text))
                {
                    portTextEdit.Focus();
                    return;
                }
                if (!Authentication.IsWindowsAuthentication(authenticationLookUpEdit) && !Authentication.IsActiveDirectoryIntegrated(authenticationLookUpEdit) && string.IsNullOrEmpty(loginTextEdit.Text))
                {
                    loginTextEdit.Focus();
                    return;
                }
                if (!Authentication.IsWindowsAuthentication(authenticationLookUpEdit) && !Authentication.IsActiveDirectoryIntegrated(authenticationLookUpEdit) && string.IsNullOrEmpty(passwordTextEdit.Text))
                {
                    passwordTextEdit.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(databaseButtonEdit.Text))
                {
                    databaseButtonEdit.Focus();
                    return;
                }

                if (!Authentication.IsWindowsAuthentication(authenticationLookUpEdit) && !Authentication.IsActiveDirectoryIntegrated(authenticationLookUpEdit))
                {
                    passwordTextEdit.Focus();
                    return;
                }

                serverNameTextEdit.Focus();
            }
            else
            {
                // In the collapsed view only two fields are considered: the login if it is empty,
                // otherwise the password.
                if (string.IsNullOrEmpty(loginTextEdit.Text))
                {
                    loginTextEdit.Focus();
                    return;
                }
                else
                {
                    passwordTextEdit.Focus();
                }
            }
        }

        /// <summary>
        /// Under Windows or integrated directory authentication, the login and password rows and
        /// the save-password box are disabled. The typed login, password and save flag are stashed,
        /// the login shows the current Windows identity and the password is cleared. Switching to
        /// another type writes the stash back.
        /// </summary>
        private void authenticationLookUpEdit_EditValueChanged(object sender, EventArgs e)
        {
            bool isIntegratedSecurity = Authentication.IsWindowsAuthentication(authenticationLookUpEdit) || ValbeRio.Classes.Authentication.IsActiveDirectoryIntegrated(authenticationLookUpEdit);
            this.loginTextEditLayoutControlItem.Enabled = this.passwordTextEditLayoutControlItem.Enabled = this.passwordCheckEdit.Enabled = !isIntegratedSecurity;
            if (isIntegratedSecurity)
            {
                this.lastProvidedLogin = loginTextEdit.Text;
                this.loginTextEdit.Text = WindowsIdentity.GetCurrent().Name;
                this.lastProvidedSavePassword = passwordCheckEdit.Checked;
                this.lastProvidedPassword = passwordTextEdit.Text;
                this.passwordCheckEdit.Enabled = this.passwordCheckEdit.Checked = false;
                this.passwordTextEdit.Text = string.Empty;
            }
            else
            {
                this.loginTextEdit.Text = lastProvidedLogin;
                this.passwordCheckEdit.Enabled = true;
                this.passwordCheckEdit.Checked = this.lastProvidedSavePassword;
                this.passwordTextEdit.Text = this.lastProvidedPassword;
            }
        }
    }
}
