/*
 * Runs a setup wizard that connects to a SQL Server, then creates, upgrades or attaches to a
 * repository database and gives a user a license. Every Next click enters
 * wizardControl1_NextClick, which picks a handler by the current page; each handler validates
 * input, calls DatabaseHelper or LicenseHelper, sets e.Handled so the control's own navigation is
 * suppressed, and either reselects its page on failure or passes the target to ChangeWizardPage.
 * The welcome handler must run first, because it builds connectionStringBuilder and sets the
 * repositoryExists, isUpgrade and databaseCreatedByWizard flags that later pages read. A
 * background worker runs the instructions list; the exceptions buffer it fills decides whether the
 * error, completion or user page follows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using ConfigurationFileHelperLibrary;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors;
using DevExpress.XtraWizard;
using LicenseHelperLibrary;
using RecentProjectsLibrary;
using CustomMessageBox;
using Brivitro.Enums;
using System.Reflection;
using RepositoryCreator.Data;
using RepositoryCreator.Helpers;
using System.IO;
using System.Data.SqlClient;
using System.Net;
using System.Threading;
using System.Security.Principal;
using DevExpress.Utils;

namespace RepositoryCreator.Forms
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        // True only when this run creates the repository database itself.
        private bool databaseCreatedByWizard;
        #region Welcome page
        /// <summary>
        /// Handles Next on the welcome page in four stages: field checks, connection and admin
        /// check, repository status lookup, then a branch. A missing or empty database goes to the
        /// progress window after a server version gate. An existing repository goes to the upgrade
        /// page or a user count check. Any other status stays on the welcome page.
        /// </summary>
        private void WelcomeWizardPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            // With Windows authentication ticked, login and password may be blank; for example
            // host and database filled, checkbox ticked and login empty passes, but the same input
            // with the checkbox cleared fails.
            if (string.IsNullOrEmpty(hostTextEdit.Text) || string.IsNullOrEmpty(databaseTextEdit.Text) || (string.IsNullOrEmpty(loginTextEdit.Text) && !windowsAuthenticationCheckEdit.Checked) || (string.IsNullOrEmpty(passwordTextEdit.Text) && !windowsAuthenticationCheckEdit.Checked))
            {
                CustomMessageBox.CustomMessageBoxForm.Show("All fields are required", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                wizardControl.SelectedPage = welcomeWizardPage;
                e.Handled = true;
                return;
            }
            // A new builder on every click drops any InitialCatalog left from an earlier attempt,
            // so the first checks run at server level.
            connectionStringBuilder = new SqlConnectionStringBuilder();
            connectionStringBuilder.DataSource = hostTextEdit.Text;
            bool windowsAuthentication = windowsAuthenticationCheckEdit.Checked;
            if (windowsAuthentication)
            {
                connectionStringBuilder.IntegratedSecurity = true;
            }
            else
            {
                connectionStringBuilder.UserID = loginTextEdit.Text;
                connectionStringBuilder.Password = passwordTextEdit.Text;
            }
            // The assembly name set here is later passed to GetConnectedUsers in
            // RefreshConnectedUsersList.
            connectionStringBuilder.ApplicationName = Assembly.GetExecutingAssembly().GetName().Name;

            if (!DatabaseHelper.TryConnection(connectionStringBuilder.ConnectionString, true) || !DatabaseHelper.IsUserAdmin(connectionStringBuilder.ConnectionString, windowsAuthentication ? WindowsIdentity.GetCurrent().Name : connectionStringBuilder.UserID))
            {
                wizardControl.SelectedPage = welcomeWizardPage;
                e.Handled = true;
                return;
            }
            // Reset on each attempt so messages from an earlier run cannot send the completion
            // handler to the error page.
            exceptions = new StringBuilder();
            RepositoryExistsStatusEnum rep = DatabaseHelper.CheckIfRepositoryExists(connectionStringBuilder.ConnectionString, databaseTextEdit.Text);
            repositoryExists = rep == RepositoryExistsStatusEnum.Exists;
            // An existing but empty database leaves both flags false, so cancelling the worker
            // never drops a database this run did not create.
            databaseCreatedByWizard = rep == RepositoryExistsStatusEnum.NotExists;
            if (rep == RepositoryExistsStatusEnum.NotExists || rep == RepositoryExistsStatusEnum.ExistsEmpty)
            {
                string productVersion = DatabaseHelper.GetSQLServerProductVersion(connectionStringBuilder.ConnectionString);
                if (string.IsNullOrWhiteSpace(productVersion))
                {
                    wizardControl.SelectedPage = welcomeWizardPage;
                    e.Handled = true;
                    return;
                }
                // Only the part before the first dot is parsed; for example "10.50.1600.1" gives
                // 10, which passes without a prompt, while 13 reaches the warning branch below.
                int majorVersion = int.Parse(productVersion.Split('.')[0]);
                if (majorVersion <= 8) // SS2000 is 8
                {
                    CustomMessageBox.CustomMessageBoxForm.Show(string.Format("This version of SQL Server({0}) is not supported.", productVersion), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    wizardControl.SelectedPage = welcomeWizardPage;
                    e.Handled = true;
                    return;
                }
                else if (majorVersion > 12) // after SS2014(12) might not be supported
                {
                    // Any answer other than Yes, including Cancel or closing the box, keeps the
                    // wizard where it is through e.Handled alone.
                    if (CustomMessageBox.CustomMessageBoxForm.Show(string.Format("This version of SQL Server({0}) is not supported, but you can try to use it. Do you want to continue?", productVersion), "Warning", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        e.Handled = true;
                        return;
                    }
                }
                // The bool tells the progress step whether the database is missing; a false result
                // returns the wizard to the welcome page.
                if (!ToProgressWindow(rep == RepositoryExistsStatusEnum.NotExists))
                {
                    wizardControl.SelectedPage = welcomeWizardPage;
                }
                e.Handled = true;
                return;
            }
            else if (rep == RepositoryExistsStatusEnum.Exists)
            {
                // From here on the connection string targets the repository database itself, which
                // the license, version and user count calls below rely on.
                connectionStringBuilder.InitialCatalog = databaseTextEdit.Text;
                adminHasLicense = LicenseHelper.CheckIfUserHasLicense(connectionStringBuilder.ConnectionString, connectionStringBuilder.UserID, databaseTextEdit.Text);
                RepositoryVersion repVersion = DatabaseHelper.GetRepositoryVersion(connectionStringBuilder.ConnectionString);
                int newestVersion = ProgramVersion.Version;
                int newestUpdate = ProgramVersion.Update;
                
                // Compares version first, then update; for example repository 3.2 against program
                // 4.0, or 4.0 against 4.1, needs an upgrade, while 4.1 against 4.1 does not.
                if (repVersion.Version < newestVersion || (repVersion.Version == newestVersion && repVersion.Update < newestUpdate))
                {
                    upgradeMessageLabel.Text = string.Format("Your repository is in version <b>{0}.{1}</b>", repVersion.Version, repVersion.Update) +
                        " which is <b>incompatible</b> with the program version. You need to <b>upgrade</b> it to version" +
                        string.Format(" <b>{0}.{1}</b>. It is recommended to <b>backup all data from your repository</b>.", ProgramVersion.Version, ProgramVersion.Update) + 
                        " Data in source databases will not be changed. Click next to upgrade.";
                    // Either warning shown here also shows the agree checkbox and blocks Next
                    // until it is ticked; agreeCheckEdit_CheckedChanged keeps AllowNext in step
                    // afterwards.
                    if (ProgramVersion.Version == 4)
                    {
                        oneDocumentationWarningLabelControl.Text = "Upgrading to version 4.0 you will <b>not</b> have access to all your documentations using Free edition." +
                            string.Format(" To be able to document more databases than one you will have to <href={0}>upgrade</href> to Standard or Pro edition.", Links.BrivitroPricing);
                        oneDocumentationLayoutControlItem.ContentVisible = true;
                        agreeLayoutControlItem.ContentVisible = true;
                        upgradeWizardPage.AllowNext = agreeCheckEdit.Checked;
                    }
                    // Equals is an ordinal, case-sensitive comparison, so a name that differs only
                    // in letter case still shows the rename warning.
                    if (!databaseTextEdit.Text.Equals("brivitro"))
                    {
                        repositoryNameWarningLabelControl.Text = "You won't be able to log in to repository named other than \"brivitro\" with free license. You can rename" +
                            string.Format(" repository using database management tools or <href={0}>upgrade</href> to Standard or Pro edition.", Links.BrivitroPricing);
                        repositoryNameLayoutControlItem.ContentVisible = true;
                        agreeLayoutControlItem.ContentVisible = true;
                        upgradeWizardPage.AllowNext = agreeCheckEdit.Checked;
                    }
                    isUpgrade = true;
                    // Passing true hides the connected users grid when nobody else is connected.
                    RefreshConnectedUsersList(true);
                    ChangeWizardPage(upgradeWizardPage);
                }
                else
                {
                    // A negative count is treated as a failed lookup and keeps the welcome page,
                    // zero leads to creating the first user, and any positive count goes straight
                    // to completion.
                    int userCount = DatabaseHelper.GetUsersCount(connectionStringBuilder.ConnectionString, databaseTextEdit.Text);
                    if (userCount > 0)
                    {
                        ChangeWizardPage(completionWizardPage);
                    }
                    else if (userCount < 0)
                    {
                        wizardControl.SelectedPage = welcomeWizardPage;
                    }
                    else
                    {
                        ChangeWizardPage(userWizardPage);
                    }
                    
                }
                e.Handled = true;
                // Completion texts are set here whichever branch was taken above, so they reflect
                // isUpgrade at the moment of leaving the welcome page.
                completionWizardPage.Text = isUpgrade ? "Repository upgraded" : "Connected to repository";
                completionWizardPage.FinishText = isUpgrade ? "Repository has been successfully upgraded" : "Connection to repository successful.";
            }
            else
            {
                wizardControl.SelectedPage = welcomeWizardPage;
                e.Handled = true;
            }
        }
        #endregion

        #region Upgrade page

        /// <summary>
        /// Reads the repository version again at click time and hands it to the progress step; a
        /// false result keeps the upgrade page.
        /// </summary>
        private void UpgradeWizardPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            if (!ToProgressWindow(DatabaseHelper.GetRepositoryVersion(connectionStringBuilder.ConnectionString)))
            {
                wizardControl.SelectedPage = upgradeWizardPage;
            }
            e.Handled = true;
        }
        #endregion

        #region Error page
        /// <summary>
        /// Chooses failure wording from isUpgrade before moving to completion, so the completion
        /// page reports the failure instead of success.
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
        #endregion

        #region User page
        /// <summary>
        /// Validates the new user's data, creates the user and licenses, sets a password where
        /// needed, then opens the license page; any failing step keeps the user page.
        /// </summary>
        private void UserWizardPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            bool passwordExists = existingPasswordCheckEdit.Checked;
            // Index 0 of the radio group means Windows authentication, consistent with
            // authenticationRadioGroup_SelectedIndexChanged showing password fields only at index
            // 1.
            bool windows = authenticationRadioGroup.SelectedIndex == 0;
            // if manually filled new password is empty
            if (string.IsNullOrEmpty(newUserLoginTextEdit.Text) ||
                (!passwordExists && !windows && (string.IsNullOrEmpty(newUserPasswordTextEdit.Text) || 
                string.IsNullOrEmpty(newUserConfirmPasswordTextEdit.Text))))
            {
                CustomMessageBox.CustomMessageBoxForm.Show("All fields are required", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                wizardControl.SelectedPage = userWizardPage;
                e.Handled = true;
                return;
            }

            // if manually filled confirm password is not the same as new password
            if (!passwordExists && !newUserPasswordTextEdit.Text.Equals(newUserConfirmPasswordTextEdit.Text))
            {
                CustomMessageBox.CustomMessageBoxForm.Show("Passwords not match", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                wizardControl.SelectedPage = userWizardPage;
                e.Handled = true;
                return;
            }
            // Same identity rule as the welcome page's admin check: the Windows identity name when
            // that box was ticked, otherwise the SQL login.
            string currentUser = windowsAuthenticationCheckEdit.Checked ? WindowsIdentity.GetCurrent().Name : connectionStringBuilder.UserID;
            // AddUsers gets the authentication choice, the connecting identity and the new login
            // and password; on false the reason is shown in the label rather than in a message
            // box.
            if (!AddUsers(windows, currentUser, newUserLoginTextEdit.Text, newUserPasswordTextEdit.Text))
            {
                userCreatedLabel.Text = "Unable to insert license to user " + newUserLoginTextEdit.Text;
                wizardControl.SelectedPage = userWizardPage;
                e.Handled = true;
                return;
            }

            // user has no valid password so we set it for him
            if (!passwordExists && LicenseHelper.CheckIfUserExists(connectionStringBuilder.ConnectionString, newUserLoginTextEdit.Text))
            {
                // Windows logins are skipped here because they have no SQL password to set.
                if (!windows && !DatabaseHelper.ChangeUserPassword(connectionStringBuilder.ConnectionString, newUserLoginTextEdit.Text, newUserPasswordTextEdit.Text))
                {
                    wizardControl.SelectedPage = userWizardPage;
                    e.Handled = true;
                    return;
                }
            }

            // if current user is not new user, so he needs license too
            if (!currentUser.Equals(newUserLoginTextEdit.Text) && LicenseHelper.CheckIfUserHasLicense(connectionStringBuilder.ConnectionString, currentUser, databaseTextEdit.Text))
            {
                if (!DatabaseHelper.InsertFreeLicense(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, currentUser, currentUser))
                {
                    wizardControl.SelectedPage = userWizardPage;
                    e.Handled = true;
                    return;
                }
            }

            licenseWizardPage.DescriptionText = string.Format("Please choose license type for user {0}", newUserLoginTextEdit.Text);
            ChangeWizardPage(licenseWizardPage);
            e.Handled = true;
        }

        #endregion

        #region License page

        /// <summary>
        /// Gives the new user a license: free when radio index 0 is chosen, otherwise the typed
        /// key. A new license row is inserted when the user has none; otherwise the first existing
        /// license is rewritten and the user activated. A key error or any other exception keeps
        /// the license page.
        /// </summary>
        private void LicenseWizardPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            try
            {
                bool isFree = false;
                string key = licenseKeyMemoEdit.Text;
                LicenseDB license = null;

                // get user license
                var licenses = LicenseHelper.GetUserLicenses(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, newUserLoginTextEdit.Text);
                // Only the first returned license is used; any further ones are ignored.
                if (licenses.Count > 0)
                {
                    license = licenses[0];
                }

                // if free license was checked
                if (licenseTypeRadioGroup.SelectedIndex == 0)
                {
                    // The typed key is replaced by the fixed free key, so text in the key box has
                    // no effect for a free license.
                    key = LicenseHelper.FREE_KEY;
                    isFree = true;
                }

                // validate license
                LicenseKey licenseKey = new LicenseKey(key);

                // insert license and return this license
                if (license == null)
                {
                    // create new license
                    LicenseDB newLicense = new LicenseDB(newUserLoginTextEdit.Text, newUserNameTextEdit.Text, newUserPasswordTextEdit.Text, key, true, true, isFree);


                    if (!DatabaseHelper.InsertLicenseKey(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, newLicense))
                    {
                        wizardControl.SelectedPage = licenseWizardPage;
                        e.Handled = true;
                        return;
                    }

                    ChangeWizardPage(completionWizardPage);
                }
                else
                {
                    // The existing login, both hosts and both last-login times carry over, with a
                    // null time stored as an empty string; name, password, key and the free flag
                    // come from the form.
                    LicenseDB newLicense = new LicenseDB(license.Login, newUserNameTextEdit.Text, newUserPasswordTextEdit.Text, key, license.Host, license.Host2, 
                        license.Host1LastLogin == null ? "" : license.Host1LastLogin.ToString(),
                        license.Host2LastLogin == null ? "" : license.Host2LastLogin.ToString(), true, false, isFree);
                    int version = 0; // update license version


                    // Copies the rebuilt values into the fetched license object, which is then
                    // saved together with the key and the version value set above.
                    license.Copy(newLicense);
                    
                    // ActivateUser runs only when the update succeeded, because || stops at the
                    // first false result.
                    if (!DatabaseHelper.UpdateLicenseInDatabase(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, license, key, version) ||
                        !LicenseHelper.ActivateUser(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, newLicense.Login, newLicense.IsActive))
                    {
                        wizardControl.SelectedPage = licenseWizardPage;
                        e.Handled = true;
                        return;
                    }

                    ChangeWizardPage(completionWizardPage);
                }
            }
            catch (IncorrectKeyException ex)
            {
                // Shows the inner exception's details when there is one, since it carries the
                // underlying cause; otherwise the key exception itself.
                if (ex.InnerException != null)
                {
                    CustomMessageBox.CustomMessageBoxForm.Show("Incorrect key", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.InnerException.ToString());
                }
                else
                {
                    CustomMessageBox.CustomMessageBoxForm.Show("Incorrect key", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                }
                wizardControl.SelectedPage = licenseWizardPage;
                e.Handled = true;
            }
            catch (Exception ex)
            {
                CustomMessageBox.CustomMessageBoxForm.ShowException(ex, "Unable to set license to user");
                wizardControl.SelectedPage = licenseWizardPage;
                e.Handled = true;
            }
        }
        #endregion

        #region Other pages

        /// <summary>
        /// Pages without their own rule pass the current page itself to ChangeWizardPage.
        /// </summary>
        private void OtherPageNextClicked(WizardCommandButtonClickEventArgs e)
        {
            ChangeWizardPage(wizardControl.SelectedPage);
            e.Handled = true;
        } 
        #endregion

        #region Events
        private void skipSimpleButton_Click(object sender, EventArgs e)
        {
            // Assigns the page directly instead of going through ChangeWizardPage.
            wizardControl.SelectedPage = completionWizardPage;
        }

        private void existingPasswordCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // An existing password makes both password fields read-only, matching the user page,
            // which then skips its password checks.
            newUserPasswordTextEdit.Enabled = newUserConfirmPasswordTextEdit.Enabled = !(sender as CheckEdit).Checked;
        }

        /// <summary>
        /// Moves keyboard focus to the Next button on each page change, reads the control's
        /// non-public btnNext field by reflection to reach it, runs page specific setup, and sends
        /// a request to the page's link in the background.
        /// </summary>
        private void wizardControl_SelectedPageChanged(object sender, WizardPageChangedEventArgs e)
        {
            (typeof(WizardControl).GetField("btnNext", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(wizardControl) as BaseButton).Focus();
            // Runs when the welcome page is being left, whichever page comes next.
            if (e.PrevPage == welcomeWizardPage)
            {
                AfterWelcomeWizardPageSelected();
            }

            string url = null;

            if (wizardControl.SelectedPage == welcomeWizardPage)
            {
                WelcomeWizardPageSelected();
                url = Links.WelcomePageUrl;
            }
            else if (wizardControl.SelectedPage == progressWizardPage)
            {
                // The direction is passed on so the progress page can tell whether it was reached
                // going forward or back.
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
            // Each page change starts a new thread and overwrites urlThread, so only the latest
            // one can be joined on close. On a page with no link url stays null, Create throws,
            // and the empty catch swallows it; the response is never read, and a 5000 ms timeout
            // bounds the wait.
            urlThread = new Thread(() =>
                {
                    try
                    {
                        HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(url);
                        request.UserAgent = "Mozilla/5.0 (Windows NT 6.1; WOW64) AppleWebKit/537.17 (KHTML, like Gecko) Chrome/24.0.1312.57 Safari/537.17";
                        request.Timeout = 5000;
                        request.GetResponse();
                    }
                    catch (Exception) { }
                });
            // A background thread does not keep the process alive after the form exits.
            urlThread.IsBackground = true;
            urlThread.Start();
        }

        /// <summary>
        /// Routes Next to the handler for the page being left; each handler sets e.Handled itself.
        /// </summary>
        private void wizardControl1_NextClick(object sender, DevExpress.XtraWizard.WizardCommandButtonClickEventArgs e)
        {            
            WizardControl wiz = sender as WizardControl;
            if (wiz.SelectedPage.Equals(welcomeWizardPage))
            {
                WelcomeWizardPageNextClicked(e);
            }
            else if (wiz.SelectedPage.Equals(upgradeWizardPage))
            {
                UpgradeWizardPageNextClicked(e);
            }
            else if (wiz.SelectedPage.Equals(errorWizardPage))
            {
                ErrorWizardPageNextClicked(e);
            }
            else if (wiz.SelectedPage.Equals(userWizardPage))
            {
                UserWizardPageNextClicked(e);
            }
            else if (wiz.SelectedPage.Equals(licenseWizardPage))
            {
                LicenseWizardPageNextClicked(e);
            }
            else
            {
                OtherPageNextClicked(e);
            }
        }

        /// <summary>
        /// Runs on the worker thread: executes each statement of instructions in order on one open
        /// connection. Cancellation is checked before each statement. This method has no
        /// surrounding transaction, so a failure stops the loop and leaves earlier statements
        /// applied. Per-statement errors go to exceptions instead of e.Error.
        /// </summary>
        private void scriptBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            using (SqlConnection con = new SqlConnection(connectionStringBuilder.ConnectionString))
            {
                con.Open();
                int count = instructions.Count;
                for (int i = 0; i < count; i++)
                {
                    if (scriptBackgroundWorker.CancellationPending)
                    {
                        // Cancelling drops a database created by this run, so a half-created repository
                        // does not remain.
                        if (databaseCreatedByWizard)
                        {
                            DatabaseHelper.DropDatabase(connectionStringBuilder.ConnectionString, databaseTextEdit.Text);
                        }
                        e.Cancel = true;
                        return;
                    }
                    try
                    {
                        using (SqlCommand cmd = new SqlCommand(instructions[i], con))
                        {
                            cmd.ExecuteNonQuery();
                        }

                    }
                    catch (Exception ex)
                    {
                        // Returning without setting e.Cancel or throwing makes the worker finish
                        // normally; the completed handler then sees a non-empty buffer and shows
                        // the error page.
                        exceptions.AppendLine(ex.Message);
                        return;
                    }
                    // The statement index, not a percentage, is reported; the progress handler
                    // uses it to look up the statement text.
                    scriptBackgroundWorker.ReportProgress(i);
                    // Adds 5 ms per statement; for example 200 statements take at least one extra
                    // second.
                    Thread.Sleep(5);
                }
            }
        }

        /// <summary>
        /// Raised on the UI thread for each executed statement: advances the bar by one step and
        /// appends the statement's text. Updates stop once cancellation is requested.
        /// </summary>
        private void scriptBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!scriptBackgroundWorker.CancellationPending)
            {
                progressBarControl.PerformStep();
                progressBarControl.Update();
                scriptTextBox.AppendText(instructions[e.ProgressPercentage]);
            }
        }

        /// <summary>
        /// Picks the next page from the run's outcome: any collected message goes to the error
        /// page, a clean upgrade to completion, and a clean creation to the user page for the first
        /// user.
        /// </summary>
        private void scriptBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Error carries exceptions thrown outside the per-statement catch, such as a failed
            // con.Open, and is merged into the same buffer.
            if (e.Error != null)
            {
                exceptions.AppendLine(e.Error.Message);
            }
            exceptionsErrorLayoutControlItem.ContentVisible = exceptions.Length > 0;
            exceptionsTextBox.Text = exceptions.ToString();
            if (exceptions.Length > 0)
            {
                ChangeWizardPage(errorWizardPage);
            }
            else if (isUpgrade)
            {
                ChangeWizardPage(completionWizardPage);
            }
            else
            {
                ChangeWizardPage(userWizardPage);
            }
        }

        private void showDetailsCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            scriptProgressLayoutControlItem.ContentVisible = showDetailsCheckEdit.Checked;
        }

        /// <summary>
        /// Saves the entered connection values, adds the repository to the recent projects list,
        /// optionally starts the main program, then exits. A failure while adding the recent
        /// project or starting the program is shown but does not stop the exit. No password is
        /// passed to either save call.
        /// </summary>
        private void wizardControl1_FinishClick(object sender, CancelEventArgs e)
        {
            string host = hostTextEdit.Text;
            string database = databaseTextEdit.Text;
            string loginValue = loginTextEdit.Text;
            bool currentUserChecked = windowsAuthenticationCheckEdit.Checked;
            string newLoginValue = newUserLoginTextEdit.Text;
            bool windows = authenticationRadioGroup.SelectedIndex == 0;

            ConfigurationFileHelper.SaveLoginValuesInRepositoryCreator(repositoryExists, host, database, loginValue, currentUserChecked, newLoginValue, windows);

            // The recent entry stores the new user's login and authentication choice, not the
            // admin login used to connect.
            RecentProject rp = new RecentProject(database, host, newLoginValue, windows);
            try
            {
                RecentProjectsHelper.Add(rp);
            }
            catch (Exception ex)
            {
                CustomMessageBox.CustomMessageBoxForm.ShowException(ex, "Unable to add project to recent");   
            }

            if (runBrivitroCheckEdit.Checked)
            {
                try
                {
                    RunBrivitroHelper.RunBrivitro();
                }
                catch (Exception ex)
                {
                    CustomMessageBox.CustomMessageBoxForm.ShowException(ex, "Unable to run Brivitro");
                }
            }
            Application.Exit();
        }

        /// <summary>
        /// Opens the clicked link through the shell "open" verb and reports failures in a message
        /// box.
        /// </summary>
        private void customToolTipController_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            var process = new Process();
            process.StartInfo.FileName = e.Link;
            process.StartInfo.Verb = "open";
            process.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            try
            {
                process.Start();
            }
            catch (Exception ex)
            {
                CustomMessageBox.CustomMessageBoxForm.ShowException(ex, "Unable to go to the link");
            }
        }

        /// <summary>
        /// Walks back through visitedPages with a pre-decrement, so an index of 2 shows
        /// visitedPages[1]; e.Handled blocks the control's own Back move.
        /// </summary>
        private void wizardControl1_PrevClick(object sender, WizardCommandButtonClickEventArgs e)
        {
            if (visitedPages.Count > 0)
            {
                wizardControl.SelectedPage = visitedPages[--actualPageIndex];
            }
            e.Handled = true;
        }

        /// <summary>
        /// Disables the login and password layout items for Windows authentication and shows the
        /// Windows identity in the login field. The typed login is kept in lastProvidedLogin and
        /// restored when the box is cleared. The password is emptied either way.
        /// </summary>
        private void windowsAuthenticationCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            bool windowsAuthentication = (sender as DevExpress.XtraEditors.CheckEdit).Checked;

            loginLabelLoginLayoutControlItem.Enabled = loginHelpLoginLayoutControlItem.Enabled = loginTextLoginLayoutControlItem.Enabled = passwordLablelLoginLayoutControlItem.Enabled = loginLayoutEmptySpaceItem2.Enabled = passwordTextLoginLayoutControlItem.Enabled = !windowsAuthentication;
            if (windowsAuthentication)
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
        /// The first three pages ask about cancelling the installation, later pages about quitting;
        /// on Yes the worker's cancellation is requested before exiting.
        /// </summary>
        private void wizardControl1_CancelClick(object sender, CancelEventArgs e)
        {
            string message;
            if (wizardControl.SelectedPage == welcomeWizardPage
              || wizardControl.SelectedPage == upgradeWizardPage
              || wizardControl.SelectedPage == progressWizardPage)
            {
                message = "Are you sure want to cancel installation?";
                
            }
            else
            {
                message = "Are you sure want to quit?";
            }
            if (CustomMessageBox.CustomMessageBoxForm.Show(message, "Cancel", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                System.Windows.Forms.DialogResult.Yes)
            {
                // The cancel request is checked between statements, so a running statement
                // finishes and then a database created by this run is dropped.
                scriptBackgroundWorker.CancelAsync();
                Application.Exit();
            }
        }

        /// <summary>
        /// Only closes started by the user ask for confirmation; Application.Exit from the Cancel
        /// and Finish handlers closes with CloseReason.ApplicationExitCall, so no second prompt
        /// appears.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                if (CustomMessageBox.CustomMessageBoxForm.Show("Are you sure want to cancel installation?", "Cancel",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) != System.Windows.Forms.DialogResult.Yes)
                {
                    e.Cancel = true;
                }
                else
                {
                    scriptBackgroundWorker.CancelAsync();
                    // Blocks the UI thread until the latest link request ends, which the 5000 ms
                    // request timeout keeps short.
                    urlThread.Join();
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Selects the whole text when a text editor gains focus, so typing replaces it.
        /// </summary>
        private void textEdit_Enter(object sender, EventArgs e)
        {
            (sender as DevExpress.XtraEditors.TextEdit).SelectionStart = 0;
            (sender as DevExpress.XtraEditors.TextEdit).SelectionLength = (sender as DevExpress.XtraEditors.TextEdit).Text.Length;
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            RefreshConnectedUsersList(false);
        }

        /// <summary>
        /// With first true and nobody connected, the grid, refresh button and message are hidden
        /// and no data is bound. From the refresh button an empty list is still bound, which clears
        /// the grid.
        /// </summary>
        private void RefreshConnectedUsersList(bool first)
        {
            List<ConnectedUser> connectedUsers = DatabaseHelper.GetConnectedUsers(connectionStringBuilder.ConnectionString, databaseTextEdit.Text, connectionStringBuilder.DataSource, connectionStringBuilder.ApplicationName);
            if (first && connectedUsers.Count == 0)
            {
                gridUpgradeLayoutControlItem.ContentVisible = refreshUpgradeLayoutControlItem.ContentVisible = message2UpgradeLayoutControlItem.ContentVisible = false;
                return;
            }

            upgradeGrid.DataSource = connectedUsers;
            upgradeGrid.Refresh();
        }

        private void changeDatabaseHyperlinkLabelControl_Click(object sender, EventArgs e)
        {
            // Does nothing once the field is enabled, so the warning is shown at most once per
            // run.
            if (databaseTextEdit.Enabled)
            {
                return;
            }
            DialogResult dr = CustomMessageBox.CustomMessageBoxForm.Show("Please note that free edition supports only \"brivitro\" named database. "
                + "You will be able to log into the repositories with different names using Standard or Pro edition.",
                "Warning", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (dr == DialogResult.Cancel)
            {
                return;
            }
            else if (dr == DialogResult.OK)
            {
                // After OK the database name becomes editable and the link is hidden for the rest
                // of the run.
                databaseTextEdit.Enabled = true;
                changeHyperLinklayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        private void licenseTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 1 means a paid license with a typed key; index 0 hides key entry because the
            // free key is used.
            licenseKeyMemoEdit.Visible = enterLicenseKeyLabelControl.Visible = ((sender as RadioGroup).SelectedIndex == 1);
        }

        private void authenticationRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Password and confirm fields show only for index 1, SQL authentication.
            layoutControlItem2.ContentVisible = passwordUserLayoutControlItem.ContentVisible = confirmPasswordUserLayoutControlItem.ContentVisible = authenticationRadioGroup.SelectedIndex == 1;
        }

        private void wizardControl_DoubleClick(object sender, EventArgs e)
        {

        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // Fills the form from saved values when it loads, before the user sees it.
            SetLastLoginData();
        }

        private void HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            // Passes the link straight to Process.Start.
            Process.Start(e.Link);
        }
        private void agreeCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps Next on the upgrade page enabled only while the agreement box is ticked.
            upgradeWizardPage.AllowNext = (sender as CheckEdit).Checked;
        }
        #endregion
    }
}
