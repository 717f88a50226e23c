/*
 * Drives a DevExpress wizard that connects to a SQL Server instance and then creates, upgrades or
 * opens a repository database, adds a user and stores that user's license. The Next click is
 * dispatched on the current page. Each page handler validates input and calls DatabaseHelper and
 * LicenseHelper. It then either moves on through ChangeWizardPage or puts the wizard back on the
 * same page and marks the click handled. The repository script runs on scriptBackgroundWorker,
 * which reads the shared instructions list and collects errors in the shared exceptions builder;
 * its completion handler turns these into the error page or the next step. State set by the
 * welcome page's Next (connectionStringBuilder, repositoryExists, isUpgrade, newDatabaseRequested)
 * is read by the later steps, so that handler must run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.CustomMessageBox;
using Brivitro.LicenseHelperLibrary.License;
using Brivitro.LicenseHelperLibrary.Repository;
using Brivitro.LicenseHelperLibrary;
using Brivitro.RepositoryCreator.Data;
using Brivitro.RepositoryCreator.Helpers;
using Brivitro.Shared.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraWizard;

namespace Brivitro.RepositoryCreator.Forms
{
    public partial class MainForm : XtraForm
    {
        /// <summary>
        /// Set only when the server reports that the named database does not exist. The script
        /// worker reads it on cancellation to decide whether to drop the database. An existing
        /// empty database leaves it false, so cancelling does not drop a database that was already
        /// there.
        /// </summary>
        private bool newDatabaseRequested;

        /// <summary>
        /// Validates the connection fields, builds the server connection string and picks a route
        /// from the repository status. A missing or empty database goes to the script progress
        /// step; an existing repository goes to the upgrade, user or completion page. Every path
        /// sets e.Handled, so the wizard's own Next navigation does not run and the page shown is
        /// the one chosen here.
        /// </summary>
        private void WelcomeWizardPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            // Login and password are required only for SQL Server authentication; with Windows
            // authentication checked, only host and database must be filled in.
            if (string.IsNullOrEmpty(hostTextEdit.Text)
                || string.IsNullOrEmpty(databaseTextEdit.Text)
                || (string.IsNullOrEmpty(loginTextEdit.Text) && !windowsAuthenticationCheckEdit.Checked)
                || (string.IsNullOrEmpty(passwordTextEdit.Text) && !windowsAuthenticationCheckEdit.Checked))
            {
                CustomMessageBoxForm.Show("All fields are required", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                wizardControl.SelectedPage = welcomeWizardPage;
                e.Handled = true;
                return;
            }

            // A fresh builder is made on each attempt, so settings from a previous try, such as
            // the catalog appended below, do not carry over.
            connectionStringBuilder = new SqlConnectionStringBuilder();
            connectionStringBuilder.DataSource = hostTextEdit.Text;
            if (windowsAuthenticationCheckEdit.Checked)
            {
                connectionStringBuilder.IntegratedSecurity = true;
            }
            else
            {
                connectionStringBuilder.UserID = loginTextEdit.Text;
                connectionStringBuilder.Password = passwordTextEdit.Text;
            }
            // The same application name is later passed to GetConnectedUsers together with the
            // data source.
            connectionStringBuilder.ApplicationName = Assembly.GetExecutingAssembly().GetName().Name;

            // The checks short-circuit, so the admin check runs only after a successful
            // connection. Under integrated security the login checked is the current Windows
            // account name; otherwise it is the SQL login.
            if (!DatabaseHelper.TryConnection(connectionStringBuilder.ConnectionString, true) || !DatabaseHelper.IsUserAdmin(connectionStringBuilder.ConnectionString, windowsAuthenticationCheckEdit.Checked ? WindowsIdentity.GetCurrent().Name : connectionStringBuilder.UserID))
            {
                wizardControl.SelectedPage = welcomeWizardPage;
                e.Handled = true;
                return;
            }

            // Cleared here so errors collected by a previous script run do not reach the next
            // completion handler.
            exceptions = new StringBuilder();
            RepositoryExistsStatusEnum status = DatabaseHelper.CheckIfRepositoryExists(connectionStringBuilder.ConnectionString, databaseTextEdit.Text);
            repositoryExists = status == RepositoryExistsStatusEnum.Exists;
            // ExistsEmpty sets neither flag. The repository is then built in the existing
            // database, and that database is not dropped on cancel.
            newDatabaseRequested = status == RepositoryExistsStatusEnum.NotExists;

            if (status == RepositoryExistsStatusEnum.NotExists ||
                status == RepositoryExistsStatusEnum.ExistsEmpty)
            {
                string version = DatabaseHelper.GetSQLServerProductVersion(connectionStringBuilder.ConnectionString);
                if (string.IsNullOrWhiteSpace(version))
                {
                    wizardControl.SelectedPage = welcomeWizardPage;
                    e.Handled = true;
                    return;
                }
                // Only the part before the first dot is parsed. For example, "11.0.2100.60" gives
                // 11, which passes both checks; "8.00.2039" gives 8 and is rejected;
                // "14.0.1000.169" gives 14 and asks for confirmation.
                int majorVersion = int.Parse(version.Split('.')[0]);
                if (majorVersion <= 8)
                {
                    CustomMessageBoxForm.Show(String.Format("This version of SQL Server({0}) is not supported.", version), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    wizardControl.SelectedPage = welcomeWizardPage;
                    e.Handled = true;
                    return;
                }
                else if (majorVersion > 12)
                {
                    // Any answer other than Yes, including Cancel, leaves the wizard on the
                    // welcome page, because the click is handled without navigating.
                    DialogResult result = CustomMessageBoxForm.Show(String.Format("This version of SQL Server({0}) is not supported, but you can try to use it. Do you want to continue?", version), "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                    if (result != DialogResult.Yes)
                    {
                        e.Handled = true;
                        return;
                    }
                }

                // True is passed only for a missing database. When ToProgressWindow returns false,
                // the welcome page is selected again.
                if (!ToProgressWindow(status == RepositoryExistsStatusEnum.NotExists))
                    wizardControl.SelectedPage = welcomeWizardPage;
                e.Handled = true;
                return;
            }
            else if (status == RepositoryExistsStatusEnum.Exists)
            {
                // The catalog is appended as text to the server-level connection string, so every
                // later call in this branch works inside the chosen database.
                connectionStringBuilder.ConnectionString = new StringBuilder(connectionStringBuilder.ConnectionString)
                    .Append(";Initial Catalog=")
                    .Append(databaseTextEdit.Text)
                    .ToString();

                adminHasLicense = LicenseHelper.CheckIfUserHasLicense(connectionStringBuilder.ConnectionString, connectionStringBuilder.UserID, databaseTextEdit.Text);

                // The major version decides first and the update number only breaks ties. For
                // example, repository 3.5 against program 4.0 needs an upgrade, 4.0 against 4.1
                // needs one too, and 4.2 against 4.1 does not.
                RepositoryVersion repositoryVersion = DatabaseHelper.GetRepositoryVersion(connectionStringBuilder.ConnectionString);
                int programVersion = ProgramVersion.Version;
                int programUpdate = ProgramVersion.Update;

                if (repositoryVersion.Version < programVersion || (repositoryVersion.Version == programVersion && repositoryVersion.Update < programUpdate))
                {
                    upgradeMessageLabel.Text = string.Format("Your repository is in version <b>{0}.{1}</b>", repositoryVersion.Version, repositoryVersion.Update) +
                        " which is <b>incompatible</b> with the program version. You need to <b>upgrade</b> it to version" +
                        string.Format(" <b>{0}.{1}</b>. It is recommended to <b>backup all data from your repository</b>.", programVersion, programUpdate) +
                        " Data in source databases will not be changed. Click next to upgrade.";
                    // Each warning also shows the agreement checkbox and sets AllowNext from the
                    // checkbox's state at this moment, so either warning alone is enough to gate
                    // Next.
                    if (programVersion == 4)
                    {
                        oneDocumentationWarningLabelControl.Text = "Upgrading to version 4.0 you will <b>not</b> have access to all your documentations using Free edition." +
                            string.Format(" To be able to document more databases than one you will have to <href={0}>upgrade</href> to Standard or Pro edition.", Links.BrivitroPricing);
                        oneDocumentationLayoutControlItem.ContentVisible = true;
                        agreeLayoutControlItem.ContentVisible = true;
                        upgradeWizardPage.AllowNext = agreeCheckEdit.Checked;
                    }
                    // The name check is case-sensitive, so "Brivitro" also triggers the warning.
                    if (!databaseTextEdit.Text.Equals("brivitro"))
                    {
                        repositoryNameWarningLabelControl.Text = "You won't be able to log in to repository named other than \"brivitro\" with free license. You can rename" +
                            string.Format(" repository using database management tools or <href={0}>upgrade</href> to Standard or Pro edition.", Links.BrivitroPricing);
                        repositoryNameLayoutControlItem.ContentVisible = true;
                        agreeLayoutControlItem.ContentVisible = true;
                        upgradeWizardPage.AllowNext = agreeCheckEdit.Checked;
                    }

                    // isUpgrade is read later by the script completion handler, the error page
                    // handler and the completion texts. RefreshConnectedUsersList(true) hides the
                    // connected-users grid when nobody is connected.
                    isUpgrade = true;
                    RefreshConnectedUsersList(true);

                    ChangeWizardPage(upgradeWizardPage);
                }
                else
                {
                    // A positive count goes straight to completion, zero asks for the first user,
                    // and a negative count keeps the welcome page.
                    int usersCount = DatabaseHelper.GetUsersCount(connectionStringBuilder.ConnectionString, databaseTextEdit.Text);
                    if (usersCount > 0)
                    {
                        ChangeWizardPage(completionWizardPage);
                    }
                    else if (usersCount < 0)
                    {
                        wizardControl.SelectedPage = welcomeWizardPage;
                    }
                    else
                    {
                        ChangeWizardPage(userWizardPage);
                    }
                }
                e.Handled = true;
                // These texts are set after the branch, so they also cover the upgrade route;
                // ErrorWizardPageNextClicked overwrites them if the script fails.
                completionWizardPage.Text = isUpgrade ? "Repository upgraded" : "Connected to repository";
                completionWizardPage.FinishText = isUpgrade ? "Repository has been successfully upgraded" : "Connection to repository successful.";
                return;
            }
            else
            {
                // Any other status keeps the welcome page without a message here.
                wizardControl.SelectedPage = welcomeWizardPage;
                e.Handled = true;
            }

            return;
        }

        /// <summary>
        /// The repository version is read again from the database, so ToProgressWindow gets the
        /// version the upgrade starts from. On false, the upgrade page stays selected.
        /// </summary>
        private void UpgradeWizardPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            if (!ToProgressWindow(DatabaseHelper.GetRepositoryVersion(connectionStringBuilder.ConnectionString)))
                wizardControl.SelectedPage = upgradeWizardPage;
            e.Handled = true;
        }

        /// <summary>
        /// Uses isUpgrade to choose between the upgrade and creation failure wording for the
        /// completion page, then moves on to it.
        /// </summary>
        private void ErrorWizardPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            if (isUpgrade)
            {
                completionWizardPage.Text = "Repository not upgraded";
                completionWizardPage.FinishText = "Repository upgrade failed.\n Repository may be broken, it is recommended to restore it from backup.";
            }
            else
            {
                completionWizardPage.Text = "Repository not created";
                completionWizardPage.FinishText = "Repository creation failed.";
            }
            ChangeWizardPage(completionWizardPage);
        }

        /// <summary>
        /// Validates the new user's fields and calls AddUsers. It then changes the password of an
        /// already existing login and gives the admin login a free license, before moving to the
        /// license page. Each failing step keeps the user page and marks the click handled.
        /// </summary>
        private void UserWizardPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            bool existingUser = existingPasswordCheckEdit.Checked;
            bool publicDocumentation = authenticationRadioGroup.SelectedIndex == 0;

            // The login is always required. Both password fields are required only when a new
            // password is being set and authentication index 0 is not selected.
            if (string.IsNullOrEmpty(newUserLoginTextEdit.Text)
                || (!existingUser && !publicDocumentation && (string.IsNullOrEmpty(newUserPasswordTextEdit.Text) || string.IsNullOrEmpty(newUserConfirmPasswordTextEdit.Text))))
            {
                CustomMessageBoxForm.Show("All fields are required", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                wizardControl.SelectedPage = userWizardPage;
                e.Handled = true;
                return;
            }
            // This check also runs with public documentation selected. There both fields may be
            // empty, and two empty strings compare equal, so it passes.
            if (!existingUser && !newUserPasswordTextEdit.Text.Equals(newUserConfirmPasswordTextEdit.Text))
            {
                CustomMessageBoxForm.Show("Passwords not match", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                wizardControl.SelectedPage = userWizardPage;
                e.Handled = true;
                return;
            }

            // The administrator identity used for licensing, chosen the same way as on the welcome
            // page.
            string login = windowsAuthenticationCheckEdit.Checked ? WindowsIdentity.GetCurrent().Name : connectionStringBuilder.UserID;

            if (!AddUsers(publicDocumentation, login, newUserLoginTextEdit.Text, newUserPasswordTextEdit.Text))
            {
                userCreatedLabel.Text = "Unable to insert license to user " + newUserLoginTextEdit.Text;
                wizardControl.SelectedPage = userWizardPage;
                e.Handled = true;
                return;
            }

            // Short-circuit order: the existence check runs only when a new password is being set.
            // ChangeUserPassword runs only for a login that already exists and when index 0 is not
            // selected.
            if (!existingUser && LicenseHelper.CheckIfUserExists(connectionStringBuilder.ConnectionString, newUserLoginTextEdit.Text) &&
                !publicDocumentation && !DatabaseHelper.ChangeUserPassword(connectionStringBuilder.ConnectionString, newUserLoginTextEdit.Text, newUserPasswordTextEdit.Text))
            {

                wizardControl.SelectedPage = userWizardPage;
                e.Handled = true;
                return;
            }
            // InsertFreeLicense runs only when the admin login differs from the new user's login
            // and the license check for it returns true.
            if (!login.Equals(newUserLoginTextEdit.Text) &&
                LicenseHelper.CheckIfUserHasLicense(connectionStringBuilder.ConnectionString, login, databaseTextEdit.Text) &&
                !DatabaseHelper.InsertFreeLicense(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, login, login))
            {
                wizardControl.SelectedPage = userWizardPage;
                e.Handled = true;
                return;
            }

            licenseWizardPage.DescriptionText = string.Format("Please choose license type for user {0}", newUserLoginTextEdit.Text);
            ChangeWizardPage(licenseWizardPage);
            e.Handled = true;
        }

        /// <summary>
        /// Reads the user's current licenses and chooses a free or entered key, then validates the
        /// key. It either inserts a new license row or rewrites the first existing one and
        /// activates the user. Incorrect keys and other failures are shown in a message box and
        /// keep the license page selected.
        /// </summary>
        private void LicenseWizardPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            try
            {
                bool isFreeLicense = false;
                string key = licenseKeyMemoEdit.Text;
                LicenseDB oldLicenseDB = null;
                BindingList<LicenseDB> licenses = LicenseHelper.GetUserLicenses(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, newUserLoginTextEdit.Text);
                // Only the first license returned is treated as the user's current one; any
                // further entries are ignored.
                if (licenses.Count > 0)
                    oldLicenseDB = licenses[0];


                // Index 0 is the free option, which replaces whatever text is in the key box with
                // FREE_KEY.
                if (licenseTypeRadioGroup.SelectedIndex == 0)
                {
                    key = LicenseHelper.FREE_KEY;
                    isFreeLicense = true;
                }

                // The key is parsed only to validate it. An invalid key throws
                // IncorrectKeyException before anything is written to the database.
                // The free edition has no key to parse: FREE_KEY is stored as it is.
                LicenseKey licenseKey = isFreeLicense ? null : new LicenseKey(key);


                if (oldLicenseDB == null)
                {
                    // A user with no license row gets a new one built from the form's name and
                    // password fields.
                    LicenseDB license = new LicenseDB(newUserLoginTextEdit.Text, newUserNameTextEdit.Text, newUserPasswordTextEdit.Text, key, true, true, isFreeLicense);

                    if (!DatabaseHelper.InsertLicenseKey(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, license))
                    {
                        wizardControl.SelectedPage = licenseWizardPage;
                        e.Handled = true;
                        return;
                    }
                }
                else
                {
                    // The new record keeps the old login, hosts and last-login times, and takes
                    // the name, password and key from the form. Missing last-login times become
                    // empty strings.
                    LicenseDB newLicense = new LicenseDB(
                        oldLicenseDB.Login,
                        newUserNameTextEdit.Text,
                        newUserPasswordTextEdit.Text,
                        key,
                        oldLicenseDB.Host,
                        oldLicenseDB.Host2,
                        !oldLicenseDB.Host1LastLogin.HasValue ? String.Empty : oldLicenseDB.Host1LastLogin.ToString(),
                        !oldLicenseDB.Host2LastLogin.HasValue ? String.Empty : oldLicenseDB.Host2LastLogin.ToString(),
                        true, false, isFreeLicense);

                    // Passed as 0 to UpdateLicenseInDatabase.
                    int version = 0;

                    oldLicenseDB.Copy(newLicense);

                    // Short-circuits: ActivateUser runs only after the update succeeds, using the
                    // IsActive value of the new record.
                    if (!DatabaseHelper.UpdateLicenseInDatabase(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, oldLicenseDB, key, version)
                        || !LicenseHelper.ActivateUser(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, newLicense.Login, newLicense.IsActive))
                    {
                        wizardControl.SelectedPage = licenseWizardPage;
                        e.Handled = true;
                        return;
                    }
                }
                ChangeWizardPage(completionWizardPage);
            }
            catch (IncorrectKeyException ex)
            {
                // The inner exception, when present, is shown as the details instead of the
                // wrapper. Because this catch comes first, key errors do not reach the general
                // handler below.
                if (ex.InnerException != null)
                    CustomMessageBoxForm.Show("Incorrect key", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.InnerException.ToString());
                else
                    CustomMessageBoxForm.Show("Incorrect key", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                wizardControl.SelectedPage = licenseWizardPage;
                e.Handled = true;
                return;
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to set license to user");
                wizardControl.SelectedPage = licenseWizardPage;
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Pages without their own handler are passed back to ChangeWizardPage as the current page,
        /// with no validation.
        /// </summary>
        private void OtherPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            ChangeWizardPage(wizardControl.SelectedPage);
            e.Handled = true;
        }

        /// <summary>
        /// Assigns the page directly instead of going through ChangeWizardPage.
        /// </summary>
        private void skipSimpleButton_Click(object sender, EventArgs e)
        {
            wizardControl.SelectedPage = completionWizardPage;
        }

        private void existingPasswordCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Keeping the existing password disables both password fields; unchecking enables them
            // again.
            newUserPasswordTextEdit.Enabled = newUserConfirmPasswordTextEdit.Enabled = !(sender as CheckEdit).Checked;
        }

        /// <summary>
        /// Runs the per-page setup after each page change and sends a background HTTP GET to the
        /// URL linked to the new page.
        /// </summary>
        private void wizardControl_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            // fix for designer next button focus
            (typeof(WizardControl).GetField("btnNext", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(wizardControl) as BaseButton).Focus();

            // Runs when leaving the welcome page in either direction, before the new page's own
            // setup.
            if (e.PrevPage == welcomeWizardPage)
            {
                AfterWelcomeWizardPageSelected();
            }

            // Stays null for the upgrade, license and error pages. WebRequest.Create then throws,
            // and the catch inside the thread ignores it.
            String url = null;

            if (wizardControl.SelectedPage == welcomeWizardPage)
            {
                WelcomeWizardPageSelected();
                url = Links.WelcomePageUrl;
            }
            else if (wizardControl.SelectedPage == progressWizardPage)
            {
                ProgressWizardPageSelected(e.Direction);
                url = Links.ProgressPageUrl;
            }
            else if (wizardControl.SelectedPage == userWizardPage)
            {
                url = Links.UserPageUrl;
            }
            else if (wizardControl.SelectedPage == completionWizardPage)
            {
                CompletionWizardPageSelected();
                url = Links.CompletionPageUrl;
            }

            // The request runs on its own thread, so page changes do not wait on the network. Any
            // failure, including a timeout after 5000 ms, is ignored.
            urlThread = new Thread(() =>
            {
                try
                {
                    var req = (HttpWebRequest)WebRequest.Create(url);
                    req.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.17 (KHTML, like Gecko) Chrome/24.0.1312.57 Safari/537.17";
                    req.Timeout = 5000;
                    req.GetResponse();
                }
                catch (Exception)
                {
                    // Ignore;
                }
            });
            // A background thread does not keep the process alive, so exiting does not wait for a
            // request still in flight.
            urlThread.IsBackground = true;
            urlThread.Start();
        }

        /// <summary>
        /// Routes the Next click to the handler for the current page. Pages without one fall
        /// through to OtherPageNextClicked.
        /// </summary>
        private void wizardControl1_NextClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            WizardControl c = sender as WizardControl;

            if (c.SelectedPage.Equals(welcomeWizardPage))
            {
                WelcomeWizardPageNextClicked(e);
            }
            else if (c.SelectedPage.Equals(upgradeWizardPage))
            {
                UpgradeWizardPageNextClicked(e);
            }
            else if (c.SelectedPage.Equals(errorWizardPage))
            {
                ErrorWizardPageNextClicked(e);
            }
            else if (c.SelectedPage.Equals(userWizardPage))
            {
                UserWizardPageNextClicked(e);
            }
            else if (c.SelectedPage.Equals(licenseWizardPage))
            {
                LicenseWizardPageNextClicked(e);
            }
            else
            {
                OtherPageNextClicked(e);
            }
        }

        /// <summary>
        /// Runs the statements in instructions in order over one open connection on the worker
        /// thread. The first failing statement stores its message in exceptions and ends the loop.
        /// Later statements are then skipped, and the completion handler shows the error page.
        /// </summary>
        private void scriptBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            using (SqlConnection connection = new SqlConnection(connectionStringBuilder.ConnectionString))
            {
                connection.Open();

                int instructionsCount = instructions.Count;
                for (int i = 0; i < instructionsCount; ++i)
                {
                    // Cancellation is checked only between statements, so a statement that is
                    // already running always finishes first. When a cancellation is seen, a newly
                    // created database is dropped so that no half-built repository is left behind.
                    if (scriptBackgroundWorker.CancellationPending)
                    {
                        if (newDatabaseRequested)
                            DatabaseHelper.DropDatabase(connectionStringBuilder.ConnectionString, databaseTextEdit.Text);
                        // Tells RunWorkerCompleted that the run was cancelled. Nothing is added to
                        // exceptions in this case.
                        e.Cancel = true;
                        return;
                    }
                    try
                    {
                        using (SqlCommand command = new SqlCommand(instructions[i], connection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        exceptions.AppendLine(ex.Message);
                        return;
                    }

                    // The statement index is sent, not a percentage; the progress handler uses it
                    // to look up the statement text.
                    scriptBackgroundWorker.ReportProgress(i);

                    Thread.Sleep(5);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread. Once a cancellation is requested, further progress reports no
        /// longer move the bar or add text.
        /// </summary>
        private void scriptBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!scriptBackgroundWorker.CancellationPending)
            {
                progressBarControl.PerformStep();
                progressBarControl.Update();
                // ProgressPercentage carries the statement index from DoWork, for example 0 for
                // the first statement.
                scriptTextBox.AppendText(instructions[e.ProgressPercentage]);
            }
        }

        /// <summary>
        /// e.Error holds an exception that escaped DoWork, such as a failure opening the
        /// connection, and is merged with the per-statement messages. Any error sends the wizard to
        /// the error page. Otherwise an upgrade goes to completion and a new repository asks for
        /// its first user.
        /// </summary>
        private void scriptBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
                exceptions.AppendLine(e.Error.Message);
            // The error box is shown only when there is text to put in it.
            exceptionsErrorLayoutControlItem.ContentVisible = exceptions.Length > 0;
            exceptionsTextBox.Text = exceptions.ToString();
            if (exceptions.Length > 0)
                ChangeWizardPage(errorWizardPage);
            else
            {
                if (isUpgrade)
                    ChangeWizardPage(completionWizardPage);
                else
                    ChangeWizardPage(userWizardPage);
            }
        }

        private void showDetailsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            scriptProgressLayoutControlItem.ContentVisible = showDetailsCheckEdit.Checked;
        }

        /// <summary>
        /// Saves the connection and user settings, adds a recent project, optionally starts the
        /// main program and exits. Passwords are saved as empty strings. The user authentication is
        /// the Windows value when authentication index 0 is selected and SQL Server authentication
        /// otherwise.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            string host = hostTextEdit.Text;
            string database = databaseTextEdit.Text;
            string login = loginTextEdit.Text;
            bool windowsLogin = windowsAuthenticationCheckEdit.Checked;
            string userLogin = newUserLoginTextEdit.Text;
            bool publicDocumentation = authenticationRadioGroup.SelectedIndex == 0;

            string sqlServerAuthentication = AuthenticationType.TypeToString(AuthenticationType.AuthenticationTypeEnum.StandardAuthentication);
            string userAuthentication = publicDocumentation ? LicenseHelper.WindowsAuthentication : sqlServerAuthentication;

            ConfigurationFileHelper.SaveLoginValuesInRepositoryCreator(repositoryExists, host, database, login, windowsLogin ? LicenseHelper.WindowsAuthentication : sqlServerAuthentication, string.Empty, userLogin, userAuthentication, string.Empty);

            RecentProjectsLibrary.RecentProject recentProject = new RecentProjectsLibrary.RecentProject(database, host, userLogin, userAuthentication, string.Empty, null, null);
            // A failure here is only reported; the steps below still run.
            try
            {
                RecentProjectsLibrary.RecentProjectsHelper.Add(recentProject);
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to add project to recent");
            }

            if (runBrivitroCheckEdit.Checked)
            {
                try
                {
                    RunBrivitroHelper.RunBrivitro();
                }
                catch (Exception ex)
                {
                    CustomMessageBoxForm.ShowException(ex, "Unable to run Brivitro");
                }
            }
            // Exit raises FormClosing with a reason other than UserClosing, so the confirmation
            // there is not shown again.
            Application.Exit();
        }

        /// <summary>
        /// Hands the link to the shell with the open verb, so the system's default handler opens
        /// it. A failure is reported rather than thrown.
        /// </summary>
        private void customToolTipController_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            Process process = new Process();
            process.StartInfo.FileName = e.Link;
            process.StartInfo.Verb = "open";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            try
            {
                process.Start();
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to go to the link");
            }
        }

        /// <summary>
        /// Goes back through visitedPages using actualPageIndex instead of the wizard's own
        /// previous page, and always cancels the default navigation.
        /// </summary>
        private void wizardControl1_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (visitedPages.Count > 0)
                wizardControl.SelectedPage = visitedPages[--actualPageIndex];
            e.Handled = true;
        }

        /// <summary>
        /// Disables the login and password layout items under Windows authentication. The typed
        /// login is saved before the Windows account name replaces it, and restored when the box is
        /// cleared. The password is emptied in both cases.
        /// </summary>
        private void windowsAuthenticationCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            bool check = (sender as CheckEdit).Checked;
            loginLayoutEmptySpaceItem2.Enabled = passwordTextLoginLayoutControlItem.Enabled = passwordLablelLoginLayoutControlItem.Enabled = loginTextLoginLayoutControlItem.Enabled = loginHelpLoginLayoutControlItem.Enabled = loginLabelLoginLayoutControlItem.Enabled = !check;
            if (check)
            {
                lastProvidedLogin = loginTextEdit.Text;
                loginTextEdit.Text = WindowsIdentity.GetCurrent().Name;
            }
            else
            {
                loginTextEdit.Text = lastProvidedLogin;
            }
            passwordTextEdit.Text = string.Empty;
        }

        /// <summary>
        /// The wording depends on whether setup is still in progress: the welcome, upgrade and
        /// progress pages ask about cancelling the installation. On Yes, CancelAsync only requests
        /// cancellation; the worker sees it before its next statement.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            String message;

            BaseWizardPage page = wizardControl.SelectedPage;
            if (page.Equals(welcomeWizardPage) || (page.Equals(upgradeWizardPage) || page.Equals(progressWizardPage)))
            {
                message = "Are you sure want to cancel installation?";
            }
            else
            {
                message = "Are you sure want to quit?";
            }

            if (CustomMessageBoxForm.Show(message, "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                scriptBackgroundWorker.CancelAsync();
                Application.Exit();
            }
        }

        /// <summary>
        /// Only a close started by the user asks for confirmation; closes raised by
        /// Application.Exit elsewhere pass straight through.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (CustomMessageBoxForm.Show("Are you sure want to cancel installation?", "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }

                // Join waits for the page request thread to end before exiting.
                scriptBackgroundWorker.CancelAsync();
                urlThread.Join();
                Application.Exit();
            }
        }

        /// <summary>
        /// Selects all text when a text box gets focus, so typing replaces the previous value.
        /// </summary>
        private void textEdit_Enter(object sender, EventArgs e)
        {
            (sender as TextEdit).SelectionStart = 0;
            (sender as TextEdit).SelectionLength = (sender as TextEdit).Text.Length;
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            RefreshConnectedUsersList(false);
        }

        /// <summary>
        /// On the first call, made when an upgrade is prepared, an empty list hides the grid, the
        /// refresh button and its message. Later calls from the refresh button always bind the
        /// list, even when it is empty.
        /// </summary>
        private void RefreshConnectedUsersList(bool first)
        {
            List<ConnectedUser> connectedUsers = DatabaseHelper.GetConnectedUsers(connectionStringBuilder.ConnectionString, databaseTextEdit.Text,
                        connectionStringBuilder.DataSource, connectionStringBuilder.ApplicationName);

            if (first && connectedUsers.Count == 0)
            {
                gridUpgradeLayoutControlItem.ContentVisible = refreshUpgradeLayoutControlItem.ContentVisible = message2UpgradeLayoutControlItem.ContentVisible = false; ;
                return;
            }

            upgradeGrid.DataSource = connectedUsers;
            upgradeGrid.Refresh();
        }

        /// <summary>
        /// Unlocks the database name box once the user accepts the free edition warning. If the box
        /// is already enabled, nothing is shown.
        /// </summary>
        private void changeDatabaseHyperlinkLabelControl_Click(object sender, EventArgs e)
        {
            if (databaseTextEdit.Enabled)
            {
                return;
            }
            var result = CustomMessageBoxForm.Show("Please note that free edition supports only \"brivitro\" named database. You will be able to log into the repositories with different names using Standard or Pro edition.",
                "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (result == DialogResult.Cancel)
            {
                return;
            }
            if (result == DialogResult.OK)
            {
                databaseTextEdit.Enabled = true;
                // Hidden with LayoutVisibility.Never, so the link stays hidden from then on.
                changeHyperLinklayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        /// <summary>
        /// The key box and its label are shown only for index 1. Index 0 is the free license, which
        /// ignores the key text.
        /// </summary>
        private void licenseTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup radioGroup = sender as RadioGroup;
            licenseKeyMemoEdit.Visible = enterLicenseKeyLabelControl.Visible = radioGroup.SelectedIndex == 1;
        }
    }
}
