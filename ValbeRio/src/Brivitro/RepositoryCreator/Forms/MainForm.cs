/*
 * Drives a Windows Forms wizard that prepares an SQL Server repository database, either by
 * creating it from one setup script or by upgrading it with versioned upgrade scripts. Both
 * ToProgressWindow overloads split script files into GO-separated batches through SplitScript,
 * store them in the shared instructions list, size the progress bar to that count and switch to
 * the progress page, whose selection handler starts the background worker. AddUsers separately
 * builds one command that creates or updates a server login, maps it to a database user and adds
 * that user to the users role. A visited-page list with a cursor records the forward path, and the
 * completion handler picks its wording from the repositoryExists, isUpgrade and adminHasLicense
 * flags.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraWizard;
using Brivitro.RepositoryCreator.Data;
using Brivitro.RepositoryCreator.Helpers;
using Brivitro.LicenseHelperLibrary.Repository;

namespace Brivitro.RepositoryCreator.Forms
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Relative to the process working directory; the upgrade overload searches this folder for
        /// upgrade_repository_*.sql files.
        /// </summary>
        private const string SCRIPT_CATALOG_PATH = @"Scripts/";
        /// <summary>
        /// Creation script read by the createDatabase overload of ToProgressWindow; SplitScript
        /// reads it with File.ReadAllLines, so a missing file throws there.
        /// </summary>
        private const string SCRIPT_PATH = @"Scripts/create_repository.sql";

        /// <summary>
        /// Server-level connection settings. ToProgressWindow appends an Initial Catalog to its
        /// string when it needs the target database. Both ToProgressWindow overloads and AddUsers
        /// dereference it, and the constructor leaves it null, so it must be assigned before they
        /// run.
        /// </summary>
        private SqlConnectionStringBuilder connectionStringBuilder;
        /// <summary>
        /// T-SQL batches queued for the progress page, in execution order; each ToProgressWindow
        /// call replaces the list and sets the progress bar maximum to its count, so one batch
        /// equals one progress step.
        /// </summary>
        private List<string> instructions;

        /// <summary>
        /// Forward history of wizard pages; actualPageIndex points at the entry currently shown,
        /// starting at the welcome page at index 0.
        /// </summary>
        private List<BaseWizardPage> visitedPages;
        private int actualPageIndex;

        private StringBuilder exceptions;

        /// <summary>
        /// Set by AddUsers and used there to choose between creating and altering a login and to
        /// word the user status label.
        /// </summary>
        private bool loginExists;
        /// <summary>
        /// repositoryExists, adminHasLicense and isUpgrade are read by CompletionWizardPageSelected
        /// to choose the finish texts; isUpgrade is not set by the constructor and so starts at
        /// false.
        /// </summary>
        private bool repositoryExists;
        private bool adminHasLicense;
        private bool isUpgrade;

        private string lastProvidedLogin = string.Empty;        

        private System.Threading.Thread urlThread;

        private IContainer components;
        private DevExpress.XtraWizard.WizardControl wizardControl;
        private DevExpress.XtraWizard.WelcomeWizardPage welcomeWizardPage;
        private DevExpress.XtraWizard.WizardPage progressWizardPage;
        private DevExpress.XtraWizard.CompletionWizardPage completionWizardPage;
        private DevExpress.XtraLayout.LayoutControl loginLayoutControl;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.TextEdit loginTextEdit;
        private DevExpress.XtraEditors.TextEdit hostTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup loginLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem hostTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControl progressLayoutControl;
        private System.Windows.Forms.TextBox scriptTextBox;
        private DevExpress.XtraLayout.LayoutControlGroup progressLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem scriptProgressLayoutControlItem;
        private BackgroundWorker scriptBackgroundWorker;
        private DevExpress.XtraEditors.LabelControl userCreatedLabel;
        private DevExpress.XtraWizard.WizardPage errorWizardPage;
        private DevExpress.XtraLayout.LayoutControl errorLayoutControl;
        private DevExpress.XtraEditors.LabelControl scriptMessageLabel;
        private System.Windows.Forms.TextBox exceptionsTextBox;
        private DevExpress.XtraLayout.LayoutControlGroup errorLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem messageErrorLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem exceptionsErrorLayoutControlItem;
        private DevExpress.XtraWizard.WizardPage userWizardPage;
        private DevExpress.XtraLayout.LayoutControl userLayoutControl;
        private DevExpress.XtraEditors.TextEdit newUserNameTextEdit;
        private DevExpress.XtraEditors.TextEdit newUserConfirmPasswordTextEdit;
        private DevExpress.XtraEditors.TextEdit newUserPasswordTextEdit;
        private DevExpress.XtraEditors.TextEdit newUserLoginTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup userLayoutControlGroup;
        private DevExpress.XtraLayout.EmptySpaceItem userLayoutEmptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem loginUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem confirmPasswordUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem nameUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControl finishLayoutControl;
        private DevExpress.XtraEditors.CheckEdit runBrivitroCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup finishLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem userMessageFinishLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem runFinishLayoutControlItem;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraLayout.LayoutControlItem progressBarProgressLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit databaseTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem databaseTextLoginLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl connectMessageLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem connectMessageLoginLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl userNoteLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem noteUserLayoutControlItem;
        private DevExpress.XtraEditors.CheckEdit showDetailsCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem showDetailsProgressLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl administratorLicenseMessageLabel;
        private DevExpress.XtraLayout.LayoutControlItem administratorMessageFinishLayoutControlItem;
        private DevExpress.Utils.ToolTipController customToolTipController;
        private DevExpress.XtraEditors.PictureEdit loginHelpPictureEdit;
        private DevExpress.XtraEditors.PictureEdit databaseHelpPictureEdit;
        private DevExpress.XtraEditors.PictureEdit hostHelpPictureEdit;
        private DevExpress.XtraLayout.LayoutControlItem hostHelpLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseHelpLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginHelpLoginLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl passwordLabelControl;
        private DevExpress.XtraEditors.LabelControl loginLabelControl;
        private DevExpress.XtraEditors.LabelControl databaseLabelControl;
        private DevExpress.XtraEditors.LabelControl hostLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem hostLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordLablelLoginLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem loginLayoutEmptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem userLayoutEmptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem userLayoutEmptySpaceItem1;
        private DevExpress.XtraEditors.CheckEdit windowsAuthenticationCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem windowsCheckLoginLayoutControlItem;
        private DevExpress.XtraWizard.WizardPage upgradeWizardPage;
        private DevExpress.XtraEditors.LabelControl upgradeMessageLabel;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraGrid.GridControl upgradeGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView upgradeGridView;
        private DevExpress.XtraGrid.Columns.GridColumn hostUpgradeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn loginUpgradeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn applicationUpgradeGridColumn;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem messageUpgradeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem gridUpgradeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem refreshUpgradeLayoutControlItem;
        private System.Windows.Forms.BindingSource connectedUserBindingSource;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem message2UpgradeLayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton skipSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.CheckEdit existingPasswordCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.HyperlinkLabelControl changeDatabaseHyperlinkLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem changeHyperLinklayoutControlItem;
        private DevExpress.XtraWizard.WizardPage licenseWizardPage;
        private DevExpress.XtraEditors.RadioGroup licenseTypeRadioGroup;
        private DevExpress.XtraEditors.LabelControl licenseKeyLabelControl;
        private DevExpress.XtraEditors.MemoEdit licenseKeyMemoEdit;
        private DevExpress.XtraEditors.RadioGroup authenticationRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.CheckEdit agreeCheckEdit;
        private DevExpress.XtraEditors.LabelControl repositoryNameWarningLabelControl;
        private DevExpress.XtraEditors.LabelControl oneDocumentationWarningLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem oneDocumentationLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem repositoryNameLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem agreeLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl enterLicenseKeyLabelControl;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        /// <summary>
        /// Initial state: the history holds only the welcome page with the cursor on it, and the
        /// result flags are cleared, so the completion page defaults to the created wording.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            this.CenterToScreen();
            // The title carries both the short program version and the version with build, both
            // taken from ProgramVersion.
            this.Text = string.Format("Brivitro {0} Repository Creator - Brivitro {1}", ProgramVersion.Version, ProgramVersion.VersionWithBuild);

            visitedPages = new List<BaseWizardPage>();
            visitedPages.Add(welcomeWizardPage);
            actualPageIndex = 0;

            exceptions = new StringBuilder();
            loginExists = false;
            repositoryExists = false;
            adminHasLicense = false;

            //auth radio group
            authenticationRadioGroup.SelectedIndex = 0;

            // Turning off the default look and feel lets the flat style apply to this progress bar
            // instead of the application-wide skin.
            progressBarControl.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            progressBarControl.Properties.LookAndFeel.Style = LookAndFeelStyle.Flat;
        }

        /// <param name="createDatabase">True if database should also be created</param>
        private bool ToProgressWindow(bool createDatabase)
        {
            // Prepares a fresh repository. It refuses a non-empty existing database and confirms
            // the server connection. It then queues an optional CREATE DATABASE batch, a USE batch
            // and every batch of the creation script before switching to the progress page. It
            // returns false without changing the page when either check fails.
            StringBuilder builder;

            // check if database already exists
            builder = new StringBuilder(connectionStringBuilder.ConnectionString);
            // The first probe connects straight to the named database, and the database is
            // inspected only when that works, so a database that does not exist or cannot be
            // opened passes on to creation. IsDatabaseEmpty takes the server connection plus the
            // name rather than the catalog string built here.
            if (DatabaseHelper.TryConnection(builder.Append(";Initial Catalog=").Append(databaseTextEdit.Text).ToString(), false)
                && !DatabaseHelper.IsDatabaseEmpty(this.connectionStringBuilder.ConnectionString, this.databaseTextEdit.Text))
            {
                CustomMessageBox.CustomMessageBoxForm.Show("Can't create repository with this name, database already exists and is not empty.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The second probe targets the server itself and passes true where the first passed
            // false; a failure here returns false with nothing queued.
            if (!DatabaseHelper.TryConnection(this.connectionStringBuilder.ConnectionString, true))
            {
                return false;
            }
            
            instructions = new List<string>();

            //Database
            builder = new StringBuilder();
            // With createDatabase set, the first batch switches to master and creates the
            // database, and the closing AppendLine ends the batch with a newline. Without it, the
            // database must already exist and only the USE batch follows.
            if (createDatabase)
            {
                builder.AppendLine("USE [master]");
                builder.AppendFormat("CREATE DATABASE [{0}]", EscapeIdentifier(databaseTextEdit.Text));
                builder.AppendLine();
                instructions.Add(builder.ToString());
            }

            builder = new StringBuilder();
            // EscapeIdentifier doubles any closing bracket so the name stays inside the brackets:
            // a name typed as repo]x becomes [repo]]x].
            builder.AppendFormat("USE [{0}]", EscapeIdentifier(databaseTextEdit.Text));
            builder.AppendLine();
            instructions.Add(builder.ToString());

            // Script batches come after the USE batch, so they are queued to run with the
            // repository database selected.
            instructions.AddRange(this.SplitScript(SCRIPT_PATH));

            // The bar restarts at zero with one step per batch, e.g. 1 CREATE batch, 1 USE batch
            // and 40 script batches give a maximum of 42. Setting SelectedPage directly bypasses
            // the visited-page history kept by ChangeWizardPage.
            progressBarControl.EditValue = 0;
            progressBarControl.Properties.Maximum = instructions.Count;
            wizardControl.SelectedPage = progressWizardPage;

            return true;
        }

        /// <summary>
        /// Prepares an upgrade from actualRepositoryVersion to the program's own version. After a
        /// server connection check, it queues a USE batch and the batches of every upgrade script
        /// whose version lies above the current one and at or below the program's. Any exception
        /// during the scan or parsing returns false with no message.
        /// </summary>
        private bool ToProgressWindow(RepositoryVersion actualRepositoryVersion)
        {
            if (!DatabaseHelper.TryConnection(this.connectionStringBuilder.ConnectionString, true))
            {
                return false;
            }
            
            // Upper bound of the upgrade range, taken from the running program's version and
            // update numbers.
            RepositoryVersion lastVersion = new RepositoryVersion()
            {
                Version = ProgramVersion.Version,
                Update = ProgramVersion.Update
            };

            instructions = new List<string>();
            // The USE batch is always first, so even when no script falls in range the list holds
            // one batch and the progress maximum is 1.
            instructions.Add(string.Format("USE [{0}]\n", EscapeIdentifier(this.databaseTextEdit.Text)));

            try
            {
                // The file list is gathered relative to the working directory, so the wizard has
                // to run with the Scripts folder beside it. An empty list stops the upgrade before
                // any instruction is queued. Sorted by name (as Windows lists them), so the scripts run in version order.
                List<string> scripts = Directory.GetFiles(SCRIPT_CATALOG_PATH, "upgrade_repository_*.sql").OrderBy(f => f, StringComparer.OrdinalIgnoreCase).ToList();
                if (scripts.Count == 0)
                {
                    CustomMessageBox.CustomMessageBoxForm.Show("Upgrade error occurred.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, "Could not find required script files");
                    return false;
                }

                foreach (string scriptName in scripts)
                {
                    // Version numbers come from fixed split positions.
                    // Scripts/upgrade_repository_3_2.sql splits on underscores and dots into
                    // Scripts/upgrade, repository, 3, 2 and sql, giving version 3, update 2. These
                    // positions hold only while the folder path contains no underscore or dot, and
                    // a non-numeric part makes int.Parse throw, which the catch below turns into a
                    // false return.
                    string[] tags = scriptName.Split('_', '.');

                    RepositoryVersion scriptVersion = new RepositoryVersion()
                    {
                        Version = int.Parse(tags[2]),
                        Update = int.Parse(tags[3])
                    };

                    // The range is exclusive at the bottom and inclusive at the top. With the
                    // repository at 3.1 and the program at 3.3, scripts 3.2 and 3.3 are queued,
                    // while 3.1 and 3.4 are skipped.
                    if (scriptVersion > actualRepositoryVersion && scriptVersion <= lastVersion)
                    {
                        // The full path is resolved only for the error message, so the user sees
                        // where the file was expected.
                        string path = Path.GetFullPath(scriptName.ToString());
                        if (!File.Exists(scriptName.ToString()))
                        {
                            CustomMessageBox.CustomMessageBoxForm.Show("Upgrade error occurred.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, string.Format("Could not find script file:\n{0}", path));
                            return false;
                        }

                        // Batches are appended in the order of the sorted list, so each script's
                        // batches stay together.
                        instructions.AddRange(SplitScript(scriptName.ToString()));
                    }
                }
            }
            catch (Exception)
            {
                // Errors here, including parse and file-read failures from SplitScript, end the
                // upgrade silently and the progress page is not shown.
                return false;
            }

            // Same progress reset as the creation overload: one step per batch, with the page
            // switched directly rather than through ChangeWizardPage.
            progressBarControl.EditValue = 0;
            progressBarControl.Properties.Maximum = instructions.Count;
            wizardControl.SelectedPage = progressWizardPage;

            return true;
        }

        /// <summary>
        /// Moves the history cursor one step forward and shows the entry at the new position. A
        /// page seen for the first time is appended before the move, so on a straight forward path
        /// the appended page is the one shown. When the page is already in the list nothing is
        /// appended and the next stored entry is selected.
        /// </summary>
        private void ChangeWizardPage(BaseWizardPage page)
        {
            if (!visitedPages.Contains(page))
            {
                visitedPages.Add(page);
            }

            wizardControl.SelectedPage = this.visitedPages[++this.actualPageIndex];
        }

        /// <summary>
        /// Splits a script into batches at lines that are exactly GO. The match is case-sensitive
        /// and allows no surrounding spaces, so go, or a GO with a trailing comment, stays inside
        /// the batch. Blank lines are dropped and each kept line ends with a newline. A read
        /// failure from File.ReadAllLines is not caught here and reaches the caller.
        /// </summary>
        private List<string> SplitScript(string path)
        {
            List<string> instructions = new List<string>();
            string[] lines = File.ReadAllLines(path);

            int linesCount = lines.Length;
            // The inner loop consumes lines up to the next GO, and the for increment then steps
            // over that GO. Trace: A, GO, B gives two batches, A and B. A, GO, GO, B gives A, an
            // empty batch and B, and the empty one still counts as a progress step. A final GO
            // adds no trailing empty batch.
            for (int i = 0; i < linesCount; i++)
            {
                try
                {
                    StringBuilder builder = new StringBuilder();
                    while (i < linesCount && !lines[i].Equals(@"GO"))
                    {
                        if (!string.IsNullOrWhiteSpace(lines[i]))
                        {
                            builder.AppendLine(lines[i]);
                        }
                        ++i;

                    }
                    instructions.Add(builder.ToString());
                }
                catch (Exception ex)
                {
                    CustomMessageBox.CustomMessageBoxForm.ShowException(ex, "Unable to process sql script to create repository");
                }
            }
            return instructions;
        }

        /// <summary>
        /// Check if login exists and connects / creates
        /// </summary>
        private bool AddUsers(bool windowsAuth, string repoCreatorLogin, string login, string password)
        {
            // Brings the given login into a usable state for the repository and returns whether
            // that worked. It picks the login statement from windowsAuth, the existing-password
            // check box and whether the login exists. It then adds the database user and the role
            // membership, and runs everything as one command on the server connection. Any
            // exception is shown to the user and gives false.
            try
            {
                StringBuilder builder = new StringBuilder();

                // check if login already exists
                this.loginExists = LicenseHelper.CheckIfUserExists(this.connectionStringBuilder.ConnectionString, login);

                // Checked means the SQL login keeps its current password, so no password statement
                // is added for an existing login.
                bool useExistingPassword = this.existingPasswordCheckEdit.Checked;

                // if user wants SQL Server auth, provided login doesn't exist and admin doesn't intend to create that login
                if (!windowsAuth & useExistingPassword && !loginExists)
                {
                    // Unchecking the box sends the user back to type a password; false is returned
                    // before anything is executed.
                    CustomMessageBox.CustomMessageBoxForm.Show("Provided login doesn't exist on database server, it will be created. Please provide password for this login", "Error", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    existingPasswordCheckEdit.Checked = false;
                    return false;
                }

                // Windows logins are created only when missing, and an existing Windows login gets
                // no login statement. Login names go through EscapeIdentifier because they sit in
                // brackets.
                if (windowsAuth && !this.loginExists)
                {
                    builder.Append(string.Format("use [master]; create login [{0}] from windows; ", EscapeIdentifier(login)));
                }
                else if (!windowsAuth && !useExistingPassword)
                {
                    if (loginExists)
                    {
                        // The login the wizard is connected with may not have its password
                        // changed. The check box is set back so a retry keeps the existing
                        // password. The comparison is exact and case-sensitive.
                        if (login.Equals(repoCreatorLogin))
                        {
                            CustomMessageBox.CustomMessageBoxForm.Show(string.Format("It is not allowed to change password for {0}", login), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            existingPasswordCheckEdit.Checked = true;
                            return false;
                        }
                        // Passwords are embedded as string literals, so EscapeLiteral doubles any
                        // single quote.
                        builder.Append(string.Format("use [master]; alter login [{0}] with password = '{1}'; ", EscapeIdentifier(login), EscapeLiteral(password)));
                    }
                    else
                    {
                        // New SQL logins get password expiry turned off and master as their
                        // default database.
                        builder.Append(string.Format("use [master]; create login [{0}] with password='{1}', check_expiration = off, default_database=[master]; ", EscapeIdentifier(login), EscapeLiteral(password)));
                    }
                }
                
                // set login status label
                if (loginExists)
                {
                    // The label is worded from loginExists alone and is set before the command
                    // below runs.
                    userCreatedLabel.Text = string.Format("User {0} already exists, all necessary permissions are granted for him.", login);
                }
                else
                {
                    userCreatedLabel.Text = string.Format("User {0} created successfully", login);
                }

                // map login to repo database
                if (login != "sa")
                {
                    // For any login other than exactly sa, two lookups decide the mapping: the
                    // user already tied to this login in the repository database, and a user with
                    // the login's name.
                    string database = databaseTextEdit.Text;
                    string userForLogin = DatabaseHelper.GetUserForLogin(connectionStringBuilder.ConnectionString, login, database);
                    bool userForLoginExists = DatabaseHelper.CheckIfUserExists(connectionStringBuilder.ConnectionString, userForLogin, database);
                    bool userWithLoginNameExists = DatabaseHelper.CheckIfUserExists(connectionStringBuilder.ConnectionString, login, database);

                    // check if user already exists but is then not mapped to login or is for another login
                    if (!userForLoginExists && !userWithLoginNameExists)
                    {
                        // A new user, named after the login, is created only when neither lookup
                        // finds one.
                        builder.Append(string.Format("use [{0}]; create user [{1}] for login [{2}];", EscapeIdentifier(database), EscapeIdentifier(login), EscapeIdentifier(login)));
                    }

                    // The connecting login itself is not added to the role. For any other login,
                    // the member is the user mapped to it when there is one, else the login name.
                    // It is passed as a quoted parameter value, hence EscapeLiteral rather than
                    // EscapeIdentifier.
                    if (!repoCreatorLogin.Equals(login))
                    {
                        builder.Append(string.Format("use [{0}]; exec sp_addrolemember @rolename = 'users', @membername = '{1}';", EscapeIdentifier(database), EscapeLiteral(userForLoginExists ? userForLogin : login)));
                    }
                }

                
                // An empty command means nothing had to change and counts as success without
                // opening a connection. For example, the login is sa and already exists, or it is
                // an existing Windows login that is the connecting login and already has a user.
                bool succeeded = false;
                if (string.IsNullOrWhiteSpace(builder.ToString()))
                {
                    succeeded = true;
                }
                else
                {
                    // All statements run as one batch, and each begins with its own use, so later
                    // ones switch from master to the repository database in sequence.
                    using (SqlConnection conn = new SqlConnection(this.connectionStringBuilder.ConnectionString))
                    {
                        conn.Open();

                        using (SqlCommand command = new SqlCommand(builder.ToString(), conn))
                        {
                            // Success requires ExecuteNonQuery to return -1, the SqlClient result
                            // when no INSERT, UPDATE or DELETE row count is reported; any row
                            // count is treated as failure.
                            succeeded = command.ExecuteNonQuery() == -1;
                        }
                    }
                }

                if (!succeeded)
                {
                    CustomMessageBox.CustomMessageBoxForm.Show("Unable to execute database query", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return succeeded;
            }
            catch (Exception ex)
            {
                CustomMessageBox.CustomMessageBoxForm.ShowException(ex, "Unable to execute database query");

                return false;
            }
        }

        /// <summary>
        /// Prefills the connection fields from the admin_panel section of the configuration file
        /// and does nothing when the file is absent. Host and login are always overwritten with the
        /// stored values, but the database only when a non-blank name is stored. A missing or
        /// unparsable windows_auth value leaves Windows authentication unchecked.
        /// </summary>
        private void SetLastLoginData()
        {
            if (!File.Exists(ConfigurationFileHelperLibrary.ConfigurationFileHelper.GetConfPath()))
            {
                return;
            }
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(ConfigurationFileHelperLibrary.ConfigurationFileHelper.GetConfPath());

            bool winAuth = false;
            bool.TryParse(ConfigurationFileHelperLibrary.ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "windows_auth"), out winAuth);
            string database = ConfigurationFileHelperLibrary.ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "database");

            hostTextEdit.Text = ConfigurationFileHelperLibrary.ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "host");
            if (!string.IsNullOrWhiteSpace(database)) databaseTextEdit.Text = database;
            // The saved name "brivitro" locks the database field. The change link then becomes the
            // only way to edit it.
            changeHyperLinklayoutControlItem.Visibility = database.Equals("brivitro") ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            databaseTextEdit.Enabled = !database.Equals("brivitro");
            loginTextEdit.Text = ConfigurationFileHelperLibrary.ConfigurationFileHelper.GetLoginValue(doc, "admin_panel", "login");
            this.windowsAuthenticationCheckEdit.Checked = winAuth;
        }

        /// <summary>
        /// Resets the page history to just the welcome page with the cursor at 0 and clears the
        /// user and licence messages, so a new pass through the wizard starts clean. When the
        /// wizard reports index 0 as selected, the method leaves everything unchanged.
        /// </summary>
        private void WelcomeWizardPageSelected()
        {
            if (wizardControl.SelectedPageIndex == 0)
            {
                return;
            }
            visitedPages = new List<BaseWizardPage>();
            actualPageIndex = 0;
            visitedPages.Add(welcomeWizardPage);
            userCreatedLabel.Text = string.Empty;
            administratorLicenseMessageLabel.Text = string.Empty;
        }

        /// <summary>
        /// Entering the page forward starts the background worker. Next and Back are disabled first
        /// while the worker is busy or the bar has not reached its maximum, e.g. 0 of 42 at the
        /// start. Leaving backward re-enables both buttons. The cast expects EditValue to hold an
        /// int, which both ToProgressWindow overloads set to 0.
        /// </summary>
        private void ProgressWizardPageSelected(Direction d)
        {
            if (d == Direction.Forward)
            {
                if (scriptBackgroundWorker.IsBusy || (int)progressBarControl.EditValue != progressBarControl.Properties.Maximum)
                {
                    // disable buttons
                    wizardControl.SelectedPage.AllowNext = false;
                    wizardControl.SelectedPage.AllowBack = false;
                }
                scriptBackgroundWorker.RunWorkerAsync();
            }
            else
            {
                wizardControl.SelectedPage.AllowNext = true;
                wizardControl.SelectedPage.AllowBack = true;
            }
        }

        private void AfterWelcomeWizardPageSelected()
        {
            bool winAuth = windowsAuthenticationCheckEdit.Checked;
            if (winAuth)
            {
                newUserLoginTextEdit.Text = WindowsIdentity.GetCurrent().Name;
            }
            else
            {
                newUserLoginTextEdit.Text = loginTextEdit.Text;
            }
            authenticationRadioGroup.SelectedIndex = winAuth ? 0 : 1;            
        }

        /// <summary>
        /// Picks the completion texts once. An existing repository is reported as upgraded or
        /// connected depending on isUpgrade, with a request to contact the administrator when
        /// adminHasLicense is false. Otherwise the repository is reported as created.
        /// </summary>
        private void CompletionWizardPageSelected()
        {
            // to preserve information with upgrade
            if (!string.IsNullOrEmpty(completionWizardPage.Text))
            {
                return;
            }

            if (repositoryExists)
            {
                completionWizardPage.Text = isUpgrade ? "Repository upgraded" : "Connected to repository";
                completionWizardPage.FinishText = isUpgrade ? "Repository has been successfully upgraded" : "Connection to repository successful.";
                if (!adminHasLicense)
                {
                    administratorLicenseMessageLabel.Text = "Please contact your administrator to obtain login credentials";
                }
                return;
            }

            completionWizardPage.Text = "Repository created";
            completionWizardPage.FinishText = "Repository has been successfully created.";
        }

        /// <summary>
        /// Prepares a name for use inside square brackets by doubling each closing bracket, e.g.
        /// db]1 becomes db]]1; null is returned unchanged. Opening brackets need no escaping inside
        /// a bracketed name.
        /// </summary>
        internal static string EscapeIdentifier(string value)
        {
            return value == null ? value : value.Replace("]", "]]");
        }

        /// <summary>
        /// Prepares text for use inside single quotes by doubling each quote, e.g. it's becomes
        /// it''s; null is returned unchanged.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }
    }
}
