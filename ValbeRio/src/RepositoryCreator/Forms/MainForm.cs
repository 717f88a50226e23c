/*
 * Drives a step-by-step SQL Server wizard that creates a new repository database or upgrades an
 * existing one, and then sets up a login and database user for it. Server-level connection details
 * live in connectionStringBuilder. The ToProgressWindow overloads turn script files into a list of
 * SQL batches, one per GO-separated chunk, and size the progress bar to that count before they
 * switch to the progress page. AddUsers then builds and runs one batch of login, user and role
 * statements. visitedPages and actualPageIndex record forward navigation, and the welcome page
 * handler clears that record.
 */
namespace RepositoryCreator.Forms
{
    using CustomMessageBox;
    using DevExpress.Utils;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SqlClient;
    using System.IO;
    using System.Linq;
    using System.Security.Principal;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using ConfigurationFileHelperLibrary;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraWizard;
    using LicenseHelperLibrary;
    using RecentProjectsLibrary;
    using RepositoryCreator.Data;
    using RepositoryCreator.Helpers;

    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Catalog searched for upgrade_repository_*.sql files; its name contains no '_' or '.', so
        /// the file-name split in the upgrade overload finds the version numbers at fixed token
        /// positions.
        /// </summary>
        private const string SCRIPT_CATALOG_PATH = @"Scripts\";
        private const string SCRIPT_PATH = @"Scripts\create_repository.sql";
        /// <summary>
        /// Server-level connection settings with no catalog; code that needs the repository
        /// database appends Initial Catalog itself or switches with a USE statement.
        /// </summary>
        private SqlConnectionStringBuilder connectionStringBuilder;
        /// <summary>
        /// SQL batches still to run, one per progress-bar step; each ToProgressWindow overload
        /// rebuilds the list from scratch.
        /// </summary>
        private List<string> instructions;
        /// <summary>
        /// Pages in the order they were first reached, starting with the welcome page;
        /// actualPageIndex points into this list.
        /// </summary>
        private List<BaseWizardPage> visitedPages;
        private int actualPageIndex;
        private StringBuilder exceptions;
        private bool loginExists;
        private bool repositoryExists;
        private bool adminHasLicense;
        private bool isUpgrade;
        private string lastProvidedLogin = string.Empty;
        private Thread urlThread;
        private IContainer components;
        private WizardControl wizardControl;
        private WelcomeWizardPage welcomeWizardPage;
        private WizardPage progressWizardPage;
        private CompletionWizardPage completionWizardPage;
        private DevExpress.XtraLayout.LayoutControl loginLayoutControl;
        private TextEdit passwordTextEdit;
        private TextEdit loginTextEdit;
        private TextEdit hostTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup loginLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem hostTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControl progressLayoutControl;
        private TextBox scriptTextBox;
        private DevExpress.XtraLayout.LayoutControlGroup progressLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem scriptProgressLayoutControlItem;
        private BackgroundWorker scriptBackgroundWorker;
        private LabelControl userCreatedLabel;
        private WizardPage errorWizardPage;
        private DevExpress.XtraLayout.LayoutControl errorLayoutControl;
        private LabelControl scriptMessageLabel;
        private TextBox exceptionsTextBox;
        private DevExpress.XtraLayout.LayoutControlGroup errorLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem messageErrorLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem exceptionsErrorLayoutControlItem;
        private WizardPage userWizardPage;
        private DevExpress.XtraLayout.LayoutControl userLayoutControl;
        private TextEdit newUserNameTextEdit;
        private TextEdit newUserConfirmPasswordTextEdit;
        private TextEdit newUserPasswordTextEdit;
        private TextEdit newUserLoginTextEdit;
        private DevExpress.XtraLayout.LayoutControlGroup userLayoutControlGroup;
        private DevExpress.XtraLayout.EmptySpaceItem userLayoutEmptySpaceItem2;
        private DevExpress.XtraLayout.LayoutControlItem loginUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem confirmPasswordUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem nameUserLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControl finishLayoutControl;
        private CheckEdit runBrivitroCheckEdit;
        private DevExpress.XtraLayout.LayoutControlGroup finishLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem userMessageFinishLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem runFinishLayoutControlItem;
        private ProgressBarControl progressBarControl;
        private DevExpress.XtraLayout.LayoutControlItem progressBarProgressLayoutControlItem;
        private TextEdit databaseTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem databaseTextLoginLayoutControlItem;
        private LabelControl connectMessageLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem connectMessageLoginLayoutControlItem;
        private LabelControl userNoteLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem noteUserLayoutControlItem;
        private CheckEdit showDetailsCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem showDetailsProgressLayoutControlItem;
        private LabelControl administratorLicenseMessageLabel;
        private DevExpress.XtraLayout.LayoutControlItem administratorMessageFinishLayoutControlItem;
        private ToolTipController customToolTipController;
        private PictureEdit loginHelpPictureEdit;
        private PictureEdit databaseHelpPictureEdit;
        private PictureEdit hostHelpPictureEdit;
        private DevExpress.XtraLayout.LayoutControlItem hostHelpLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseHelpLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginHelpLoginLayoutControlItem;
        private LabelControl passwordLabelControl;
        private LabelControl loginLabelControl;
        private LabelControl databaseLabelControl;
        private LabelControl hostLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem hostLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordLablelLoginLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem loginLayoutEmptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem userLayoutEmptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem userLayoutEmptySpaceItem1;
        private CheckEdit windowsAuthenticationCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem windowsCheckLoginLayoutControlItem;
        private WizardPage upgradeWizardPage;
        private LabelControl upgradeMessageLabel;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        private SimpleButton refreshButton;
        private DevExpress.XtraGrid.GridControl upgradeGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView upgradeGridView;
        private DevExpress.XtraGrid.Columns.GridColumn hostUpgradeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn loginUpgradeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn applicationUpgradeGridColumn;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem messageUpgradeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem gridUpgradeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem refreshUpgradeLayoutControlItem;
        private BindingSource connectedUserBindingSource;
        private LabelControl labelControl1;
        private DevExpress.XtraLayout.LayoutControlItem message2UpgradeLayoutControlItem;
        private SimpleButton skipSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private CheckEdit existingPasswordCheckEdit;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private HyperlinkLabelControl changeDatabaseHyperlinkLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem changeHyperLinklayoutControlItem;
        private WizardPage licenseWizardPage;
        private RadioGroup licenseTypeRadioGroup;
        private LabelControl licenseKeyLabelControl;
        private MemoEdit licenseKeyMemoEdit;
        private RadioGroup authenticationRadioGroup;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private CheckEdit agreeCheckEdit;
        private LabelControl repositoryNameWarningLabelControl;
        private LabelControl oneDocumentationWarningLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem oneDocumentationLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem repositoryNameLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem agreeLayoutControlItem;
        private LabelControl enterLicenseKeyLabelControl;
        private PictureEdit pictureEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private LabelControl labelControl2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;

        /// <summary>
        /// Seeds the navigation history with the welcome page at index 0 so that the first
        /// ChangeWizardPage call moves to index 1. Authentication choice index 0 is the Windows
        /// option, matching AfterWelcomeWizardPageSelected.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            this.CenterToScreen();
            this.Text = string.Format("Brivitro {0} Repository Creator - Brivitro {1}", ProgramVersion.Version, ProgramVersion.VersionWithBuild);

            visitedPages = new List<BaseWizardPage>();
            visitedPages.Add(welcomeWizardPage);

            actualPageIndex = 0;

            exceptions = new StringBuilder();

            loginExists = false;
            repositoryExists = false;
            adminHasLicense = false;

            authenticationRadioGroup.SelectedIndex = 0;

            // The default skin is switched off so the flat style set on the next line takes effect
            // on the progress bar.
            progressBarControl.Properties.LookAndFeel.UseDefaultLookAndFeel = false;
            progressBarControl.Properties.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
        }

        /// <summary>
        /// Doubles each closing bracket so a name stays one identifier inside [ ]: "a]b" becomes
        /// "a]]b", which is then written as [a]]b]. A null value is returned as null.
        /// </summary>
        private static string EscapeIdentifier(string value)
        {
            return value == null ? value : value.Replace("]", "]]");
        }

        /// <summary>
        /// Doubles each single quote so a value stays one string inside ' ': "O'Neil" becomes
        /// "O''Neil". A null value is returned as null.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// Prepares a fresh repository. It refuses a name whose database already exists and holds
        /// objects, then queues the optional CREATE DATABASE batch, a USE batch and every chunk of
        /// the create script. Example: createDatabase true and a script of 10 chunks gives 12
        /// instructions, so the progress maximum is 12.
        /// </summary>
        private bool ToProgressWindow(bool createDatabase)
        {
            StringBuilder conn = new StringBuilder(connectionStringBuilder.ConnectionString);

            // A successful connection with the name as Initial Catalog means the database already
            // exists, so it must be empty before it can be used.
            if(DatabaseHelper.TryConnection(conn.Append(";Initial Catalog=").Append(databaseTextEdit.Text).ToString(), false))
            {
                if(!DatabaseHelper.IsDatabaseEmpty(this.connectionStringBuilder.ConnectionString, this.databaseTextEdit.Text))
                {
                    CustomMessageBoxForm.Show("Can't create repository with this name, database already exists and is not empty.", "Error");
                    return false;
                }
            }

            // This second check connects without a catalog, so it only confirms the server login
            // before any work is queued.
            if(!DatabaseHelper.TryConnection(this.connectionStringBuilder.ConnectionString, true))
            {
                return false;
            }

            this.instructions = new List<string>();
            
            var instruction = new StringBuilder();

            // CREATE DATABASE runs from master as a batch of its own, ahead of the USE batch,
            // because the target database must exist before it can be switched to.
            if(createDatabase)
            {
                instruction.AppendLine("USE [master]");
                instruction.AppendFormat("CREATE DATABASE [{0}]", EscapeIdentifier(this.databaseTextEdit.Text));
                instruction.AppendLine();
                
                this.instructions.Add(instruction.ToString());
            }

            instruction = new StringBuilder();
            // Every later script chunk runs without naming the database, so this USE batch must
            // stay ahead of them in the list.
            instruction.AppendFormat("USE [{0}]", EscapeIdentifier(this.databaseTextEdit.Text));
            instruction.AppendLine();
            
            this.instructions.Add(instruction.ToString());
            this.instructions.AddRange(SplitScript(SCRIPT_PATH));

            this.progressBarControl.EditValue = 0;
            this.progressBarControl.Properties.Maximum = this.instructions.Count;
            this.wizardControl.SelectedPage = this.progressWizardPage;

            return true;
        }

        /// <summary>
        /// Prepares an upgrade. It queues a USE batch and then the chunks of every upgrade script
        /// whose version is newer than the repository's and not newer than the program's. Example:
        /// a repository at 3.1 and a program at 3.3 pick upgrade_repository_3_2.sql and
        /// upgrade_repository_3_3.sql, and skip 3_1 and 3_4.
        /// </summary>
        private bool ToProgressWindow(RepositoryVersion actualRepositoryVersion)
        {
            if(!DatabaseHelper.TryConnection(this.connectionStringBuilder.ConnectionString, true))
            {
                return false;
            }

            RepositoryVersion scriptsRepositoryVersion = new RepositoryVersion()
            {
                Version = ProgramVersion.Version,
                Update = ProgramVersion.Update
            };


            this.instructions = new List<string>();
            this.instructions.Add(string.Format("USE [{0}]\n", EscapeIdentifier(this.databaseTextEdit.Text)));

            // Any exception, including an int.Parse failure on a file name that does not follow
            // the pattern, makes the method return false with no message.
            try
            {
                // Reading upgrade repository version scripts from Scripts catalog
                List<string> upgradeScripts = Directory.GetFiles(SCRIPT_CATALOG_PATH, "upgrade_repository_*.sql").ToList();

                if(upgradeScripts.Count == 0)
                {
                    CustomMessageBoxForm.Show("Upgrade error occurred.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, "Could not find required script files");
                    return false;
                }

                foreach(var filePath in upgradeScripts)
                {
                    // Pick repository version number from script file name
                    string[] fileNameTokens = filePath.Split('_', '.');
                    RepositoryVersion tempRepositoryVersion = new RepositoryVersion()
                    {
                        Version = int.Parse(fileNameTokens[2]),
                        Update = int.Parse(fileNameTokens[3])
                    };

                    // If repository version from script filename is newer than actual and older or equal than script repository version then it must be run on server to update repository
                    if(tempRepositoryVersion > actualRepositoryVersion && tempRepositoryVersion <= scriptsRepositoryVersion)
                    {
                        string absoluteFilePath = Path.GetFullPath(filePath.ToString());

                        if(!File.Exists(filePath.ToString()))
                        {
                            CustomMessageBoxForm.Show("Upgrade error occurred.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, string.Format("Could not find script file:\n{0}", absoluteFilePath));
                            return false;
                        }
                        else
                        {
                            this.instructions.AddRange(SplitScript(filePath.ToString()));
                        }
                    }
                }
            }
            catch(Exception)
            {
                return false;
            }

            // The bar starts empty and its maximum equals the batch count, which is the completion
            // test that ProgressWizardPageSelected uses to lock navigation.
            this.progressBarControl.EditValue = 0;
            this.progressBarControl.Properties.Maximum = this.instructions.Count;
            this.wizardControl.SelectedPage = this.progressWizardPage;

            return true;
        }

        /// <summary>
        /// Records a page the first time it is reached, then advances the index and shows the entry
        /// at that position. Example: history [welcome], index 0, then ChangeWizardPage(login)
        /// gives [welcome, login] at index 1 and shows login. A page already in the history is not
        /// added again, so the page shown is the one already stored at the next position.
        /// </summary>
        private void ChangeWizardPage(BaseWizardPage page)
        {
            if(!this.visitedPages.Contains(page))
            {
                this.visitedPages.Add(page);
            }

            this.wizardControl.SelectedPage = this.visitedPages[++this.actualPageIndex];
        }

        /// <summary>
        /// Cuts a script into batches at lines that equal "GO" exactly (no trims or case changes)
        /// and drops blank lines. Example: lines "A", "", "GO", "B" give two batches, "A" and "B",
        /// each ending in a newline. The GO line itself is skipped by the for loop's increment.
        /// </summary>
        private List<string> SplitScript(string path)
        {
            var instructions = new List<string>();
            string[] lines = File.ReadAllLines(path);

            for(int i = 0, length = lines.Length; i < length; i++)
            {
                try
                {
                    StringBuilder instruction = new StringBuilder();

                    while(i < length && !lines[i].Equals("GO"))
                    {
                        if(!string.IsNullOrWhiteSpace(lines[i]))
                        {
                            instruction.AppendLine(lines[i]);
                        }

                        i++;
                    }

                    // Text after the last GO is still added as a batch once the end of the file
                    // stops the inner loop.
                    instructions.Add(instruction.ToString());
                }
                catch(Exception ex)
                {
                    CustomMessageBoxForm.ShowException(ex, "Unable to process sql script to create repository");
                    continue;
                }
            }

            return instructions;
        }

        /// <summary>
        /// Builds one SQL batch that creates or updates the server login and maps it to a database
        /// user in the repository's 'users' role, then runs it on the server connection. It sets
        /// the loginExists field, and on some input errors it flips the existing-password check box
        /// so the user's next try takes the other path. It returns true when there is nothing to
        /// run or the batch succeeds.
        /// </summary>
        private bool AddUsers(bool windowsAuth, string repoCreatorLogin, string login, string password)
        {
            try
            {
                var queryBuilder = new StringBuilder();

                // Check for login in database server
                loginExists = LicenseHelper.CheckIfUserExists(connectionStringBuilder.ConnectionString, login);
                bool useExistingPassword = existingPasswordCheckEdit.Checked;

                // A SQL login that is not yet on the server cannot keep an existing password, so
                // the box is unchecked and the user must enter one.
                if(!windowsAuth && useExistingPassword && !loginExists)
                {
                    CustomMessageBoxForm.Show("Provided login doesn't exist on database server, it will be created. Please provide password for this login", "Error");
                    existingPasswordCheckEdit.Checked = false;
                    return false;
                }

                // A Windows login only needs creating; with useExistingPassword set on a SQL
                // login, no login statement is added at all.
                if(windowsAuth && !loginExists)
                {
                    // Create windows-based login
                    queryBuilder.Append(string.Format("use [master]; create login [{0}] from windows; ", EscapeIdentifier(login)));
                }
                else if(!windowsAuth && !useExistingPassword)
                {
                    if(loginExists)
                    {
                        // The login this wizard connected with cannot have its own password
                        // changed here, so the box is checked again to keep the current password.
                        if(login.Equals(repoCreatorLogin))
                        {
                            CustomMessageBoxForm.Show(string.Format("It is not allowed to change password for {0}", login), "Error");
                            existingPasswordCheckEdit.Checked = true;
                            return false;
                        }

                        // Change password
                        queryBuilder.Append(string.Format("use [master]; alter login [{0}] with password = '{1}'; ", EscapeIdentifier(login), EscapeLiteral(password)));
                    }
                    else
                    {
                        // Create SQL login
                        queryBuilder.Append(string.Format("use [master]; create login [{0}] with password='{1}', check_expiration = off, default_database=[master]; ", EscapeIdentifier(login), EscapeLiteral(password)));
                    }
                }

                // The label is set before the batch runs, so it holds this text even if execution
                // fails.
                if(loginExists)
                {
                    userCreatedLabel.Text = string.Format("User {0} already exists, all necessary permissions are granted for him.", login);
                }
                else
                {
                    userCreatedLabel.Text = string.Format("User {0} created successfully", login);
                }

                // Only create database user for logins other than sa
                if(login != "sa")
                {
                    string databaseName = this.databaseTextEdit.Text;

                    // Get user name for given login on given database
                    string databaseUser = DatabaseHelper.GetUserForLogin(connectionStringBuilder.ConnectionString, login, databaseName);

                    // Check if user exists in database
                    bool databaseUserExists = DatabaseHelper.CheckIfUserExists(connectionStringBuilder.ConnectionString, databaseUser, databaseName);
                    // Check if user and login have the same name (also in this case we don't want to create user)
                    bool loginAndUserHasTheSameName = DatabaseHelper.CheckIfUserExists(connectionStringBuilder.ConnectionString, login, databaseName);

                    // If user doesn't exists then create new one
                    if(!databaseUserExists && !loginAndUserHasTheSameName)
                    {
                        // The new user takes the login's name, which is why the role statement
                        // below falls back to the login name when no user was found before.
                        queryBuilder.Append(string.Format(@"use [{0}]; create user [{1}] for login [{2}];", EscapeIdentifier(databaseName), EscapeIdentifier(login), EscapeIdentifier(login)));
                    }

                    // Add users to predefined role (this also can cause problems on permanent databases where role is defined differently then predefined so it is excluded for repo creator user)
                    if(!repoCreatorLogin.Equals(login))
                        queryBuilder.Append(string.Format("use [{0}]; exec sp_addrolemember @rolename = 'users', @membername = '{1}';", EscapeIdentifier(databaseName), EscapeLiteral(databaseUserExists ? databaseUser : login)));
                }

                bool returnValue = false;

                if(string.IsNullOrWhiteSpace(queryBuilder.ToString()))
                {
                    returnValue = true;
                }
                else
                {
                    using(SqlConnection conn = new SqlConnection(connectionStringBuilder.ConnectionString))
                    {
                        conn.Open();

                        using(SqlCommand command = new SqlCommand(queryBuilder.ToString(), conn))
                        {
                            // Success is taken as a return of -1, the value ExecuteNonQuery gives
                            // when the batch reports no affected row count; any other count counts
                            // as failure.
                            returnValue = (command.ExecuteNonQuery() == -1);
                        }
                    }
                }

                if(!returnValue)
                {
                    CustomMessageBoxForm.Show("Unable to execute database query", "Error");
                }

                return returnValue;
            }
            catch(Exception exc)
            {
                CustomMessageBoxForm.ShowException(exc, "Unable to execute database query");
                return false;
            }
        }

        /// <summary>
        /// Fills the connection fields from the admin_panel entries of the saved configuration
        /// file, if that file exists. A windows_auth value that does not parse as a boolean leaves
        /// Windows authentication off.
        /// </summary>
        private void SetLastLoginData()
        {
            if(!File.Exists(ConfigurationFileHelper.CONF_PATH))
            {
                return;
            }

            XmlDocument document = new XmlDocument();
            document.Load(ConfigurationFileHelper.CONF_PATH);

            bool authentication = false;
            bool.TryParse(ConfigurationFileHelper.GetLoginValue(document, "admin_panel", "windows_auth"), out authentication);

            string database = ConfigurationFileHelper.GetLoginValue(document, "admin_panel", "database");


            hostTextEdit.Text = ConfigurationFileHelper.GetLoginValue(document, "admin_panel", "host");

            // An empty or blank stored name leaves the current database text in place.
            if(!string.IsNullOrWhiteSpace(database))
            {
                this.databaseTextEdit.Text = database;
            }

            // Show or hide database change hyperlink based on last connected repository name
            this.changeHyperLinklayoutControlItem.Visibility = (database.Equals("brivitro") ? DevExpress.XtraLayout.Utils.LayoutVisibility.Always : DevExpress.XtraLayout.Utils.LayoutVisibility.Never);

            // When the stored name is "brivitro", the name is locked and the change link is shown.
            // Any other name stays editable and the link is hidden.
            this.databaseTextEdit.Enabled = !database.Equals("brivitro");

            loginTextEdit.Text = ConfigurationFileHelper.GetLoginValue(document, "admin_panel", "login");
            windowsAuthenticationCheckEdit.Checked = authentication;

        }

        /// <summary>
        /// Returns at once while the wizard index is 0. Otherwise it clears the navigation history
        /// back to the welcome page alone and empties the user and licence messages left from an
        /// earlier run.
        /// </summary>
        private void WelcomeWizardPageSelected()
        {
            // Ignore when back to the beginning
            if(wizardControl.SelectedPageIndex == 0)
            {
                return;
            }

            this.visitedPages = new List<BaseWizardPage>();

            this.actualPageIndex = 0;

            this.visitedPages.Add(welcomeWizardPage);

            this.userCreatedLabel.Text = string.Empty;
            this.administratorLicenseMessageLabel.Text = string.Empty;
        }

        /// <summary>
        /// On forward entry it locks Next and Back while the worker is busy or the bar is not yet
        /// full, then starts the worker that runs the queued instructions. Entering backward
        /// unlocks both buttons.
        /// </summary>
        private void ProgressWizardPageSelected(Direction d)
        {
            if(d == Direction.Forward)
            {
                // Block navigation when progress is running
                if(scriptBackgroundWorker.IsBusy || (int)this.progressBarControl.EditValue != this.progressBarControl.Properties.Maximum)
                {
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
            bool useWindows = windowsAuthenticationCheckEdit.Checked;

            if(useWindows)
            {
                this.newUserLoginTextEdit.Text = WindowsIdentity.GetCurrent().Name;
            }
            else
            {
                this.newUserLoginTextEdit.Text = loginTextEdit.Text;
            }

            this.authenticationRadioGroup.SelectedIndex = useWindows ? 0 : 1;
        }

        /// <summary>
        /// Sets the completion texts once; a non-empty title means they were already chosen and are
        /// kept. An existing repository shows the upgraded or connected wording, with a contact
        /// notice when adminHasLicense is false, and any other case shows the created wording.
        /// </summary>
        private void CompletionWizardPageSelected()
        {
            if(!string.IsNullOrEmpty(this.completionWizardPage.Text))
            {
                return;
            }

            if(repositoryExists)
            {
                this.completionWizardPage.Text = isUpgrade ? "Repository upgraded" : "Connected to repository";
                this.completionWizardPage.FinishText = isUpgrade ? "Repository has been successfully upgraded" : "Connection to repository successful.";

                if(!adminHasLicense)
                {
                    this.administratorLicenseMessageLabel.Text = "Please contact your administrator to obtain login credentials";
                }
            }
            else
            {
                this.completionWizardPage.Text = "Repository created";
                this.completionWizardPage.FinishText = "Repository has been successfully created.";
            }
        }
    }
}
