/*
 * Drives a dialog that either adds a license user or edits an existing one, depending on whether
 * the constructor receives a row. The constructor fills the controls, and the check-box and
 * radio-group handlers keep the key editor's visibility and the editors' enabled state in step
 * with the choices. On Save, saveButton_Click parses and validates the key, checks the per-key
 * seat limit and the expiry date, then either inserts a new record into the bound list or writes
 * the edited row back through the database helpers. In add mode only the binding list is stored,
 * and in edit mode only the row and grid view, and each Save branch uses only its own pair.
 */
using CustomMessageBox;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using LicenseHelperLibrary;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using AdministratorPanel.Helpers;

namespace AdministratorPanel.Forms
{
    public class EditForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Null in add mode; in edit mode it is the grid's own record, which Save overwrites in
        /// place before refreshing the grid.
        /// </summary>
        LicenseDB row = null;
        string connectionString;
        string databaseName;

        GridView gridView;

        /// <summary>
        /// Set only in add mode; a successfully inserted record is appended here.
        /// </summary>
        BindingList<LicenseDB> licensesList;

        /// <summary>
        /// A non-null row selects edit mode: the login is locked, the authentication choice is
        /// disabled and the controls are filled from the row. Otherwise the form opens for a new
        /// active user with the Free option chosen and the active box checked and locked.
        /// </summary>
        public EditForm(string connectionString, string databaseName, GridView gridView, BindingList<LicenseDB> licenses, LicenseDB row)
        {
            InitializeComponent();

            this.connectionString = connectionString;
            this.databaseName = databaseName;

            if (row != null)
            {
                loginTextEdit.Properties.ReadOnly = true;
                this.row = row;
                this.gridView = gridView;

                SetControlsEnabled(row.IsActive);
                
                layoutControlItem1.Enabled = false;
                SetEditedRow(row);
            }
            else
            {
                licenseTypeRadioGroup.SelectedIndex = 0;
                licensesList = licenses;
                isActiveCheckEdit.Checked = true;
                isActiveCheckEdit.Enabled = false;
            }
        }

        /// <summary>
        /// Escape closes the dialog, but the key still goes to the base handler so normal
        /// command-key processing is kept.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            try
            {
                if (keyData == Keys.Escape)
                {
                    this.Close();
                }
            }
            catch (Exception e)
            {
                CustomMessageBoxForm.ShowException(e, "Keyboard error", "Error");
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Copies a stored record into the controls; windows logins hide both password rows.
        /// Setting the check box and the license-type index can raise their change handlers, which
        /// recompute key visibility and may rewrite the key text.
        /// </summary>
        void SetEditedRow(LicenseDB row)
        {
            if (row.IsDomainUser)
            {
                authenticationRadioGroup.EditValue = "windows";
                passwordLayoutControlItem.ContentVisible = passwordConfirmLayoutControlItem.ContentVisible = false;
            }
            else
            {
              authenticationRadioGroup.EditValue = "sql";
              passwordLayoutControlItem.ContentVisible = passwordConfirmLayoutControlItem.ContentVisible= true;
            }

            loginTextEdit.Text = row.Login;
            nameTextEdit.Text = row.Name;
            // The password boxes are filled with the record's placeholder, not a real password;
            // Save later compares against it to detect an edit.
            passwordTextEdit.Text = row.HiddenPass;
            passwordConfirmTextEdit.Text = row.HiddenPass;
            
            if (row.LicenseType.ToLower().Contains("free"))
            {
                keyMemoEdit.Text = row.Key;
            }
            else if(row.LicenseKey!=null)
            {
                // For a keyed record the displayed key is regenerated from LicenseKey after
                // SetUserId(0), and row.Key is replaced with that code so later comparisons use
                // the same text.
                row.LicenseKey.SetUserId(0);
                row.Key = row.LicenseKey.Code;
                keyMemoEdit.Text = row.LicenseKey.Code;
            }
            keyLayoutControlItem.ContentVisible = row.LicenseType==null ? false : row.Key.Equals(LicenseHelperLibrary.LicenseHelper.freeLicenseKey);
            isActiveCheckEdit.Checked = row.IsActive;
            // Index 0 is Free, 1 is Key. Free is chosen when the type is null or empty or the
            // stored key equals the free key; any other typed record shows Key.
            licenseTypeRadioGroup.SelectedIndex = row.LicenseType == null ? 0 : row.Key.Equals(LicenseHelperLibrary.LicenseHelper.freeLicenseKey) || String.IsNullOrEmpty(row.LicenseType) ? 0 : 1;
        }

        /// <summary>
        /// The key editor is shown only for an active user with the Key option (index 1); an
        /// inactive user never sees it.
        /// </summary>
        void SetControlsEnabled(bool active)
        {
            licenseTypeRadioGroup.Enabled = nameTextEdit.Enabled = passwordConfirmTextEdit.Enabled = passwordTextEdit.Enabled = active;
            keyLayoutControlItem.ContentVisible = active ? licenseTypeRadioGroup.SelectedIndex != 0 : false;
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            try
            {
                // The authentication group's values are the strings "windows" and "sql" set in
                // InitializeComponent.
                bool isDomainUser = authenticationRadioGroup.EditValue.ToString().Equals("windows");

                bool isFreeLicense = false;
                // Close does not return from this method, so the checks below still run for an
                // existing user who was inactive and stays unchecked.
                if (isActiveCheckEdit.Checked == false && row != null && row.IsActive == false)
                    this.Close();

                // Only SQL logins carry a password here, so windows logins skip the match check.
                if (!isDomainUser && !passwordTextEdit.Text.Equals(passwordConfirmTextEdit.Text))
                {
                    CustomMessageBoxForm.Show("Passwords don't match", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Choosing Free writes the shared free key into the editor so the same parsing
                // path below handles both kinds.
                if (isActiveCheckEdit.Checked && licenseTypeRadioGroup.SelectedIndex == 0)
                {
                    keyMemoEdit.Text = LicenseHelper.freeLicenseKey;
                    isFreeLicense = true;
                }

                LicenseKey licenseKey = null;

                if (isActiveCheckEdit.Checked)
                {
                    licenseKey = new LicenseKey(keyMemoEdit.Text);
                    // When an edited user keeps a key with the same id, their own seat is already
                    // counted, so one extra seat is allowed. Example: key Number 5, count 5; the
                    // same user passes because 5 >= 6 is false, while a new user is refused
                    // because 5 >= 5.
                    int previousKeyUser = row == null ? 0 : (LicenseHelper.LicenseKeysIdEquals(row.Key, keyMemoEdit.Text) ? 1 : 0);

                    // A non-free key must carry user id 0 to be accepted.
                    if (!isFreeLicense && licenseKey.UserId != 0)
                    {
                        CustomMessageBoxForm.Show("Incorrect key", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    int usedLicenseNumber = LicenseHelper.GetLicensesCount(connectionString, databaseName, keyMemoEdit.Text);

                    // A negative count stops the save with no message from this method.
                    if (usedLicenseNumber < 0)
                    {
                        return;
                    }

                    int licenseNumber = isActiveCheckEdit.Checked ? licenseKey.Number : Int32.MaxValue;

                    if (!isFreeLicense && usedLicenseNumber >= licenseNumber + previousKeyUser)
                    {
                        CustomMessageBoxForm.Show($"Maximum number of {licenseNumber} user licenses from this key has been exceeded. If you'd like to assign this key to this user please remove it from one of other users.", "No remaining licenses", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // The reference date is the later of today's local date and the server date.
                    // Example: purchase date plus a 30-day duration lands on day 30; saving on day
                    // 30 passes, saving on day 31 fails because day 30 < day 31.
                    if (LicenseTypeEnum.IsTimeLimited(licenseKey.Type))
                    {
                        DateTime d = DateTime.Now.Date;
                        DateTime? serverDate = StaticData.LicenseHelper.GetServerDate("");
                        DateTime currency = (serverDate != null && d > serverDate) ? d : serverDate.Value;
                        int duration = LicenseTypeEnum.GetTimeDuration(licenseKey.Type);
                        if (licenseKey.PurchaseDate.AddDays(duration) < currency)
                        {
                            CustomMessageBoxForm.Show("This license is already expired!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                }

                // Add path: the record is checked for completeness and for agreement between the
                // chosen authentication and its IsDomainUser before anything is written.
                if (row == null)
                {
                    LicenseDB licenseDB = new LicenseDB(loginTextEdit.Text, nameTextEdit.Text, passwordTextEdit.Text,
                    keyMemoEdit.Text, isActiveCheckEdit.Checked, true, isFreeLicense);

                    if (!licenseDB.IsComplete(isDomainUser))
                    {
                        CustomMessageBoxForm.Show("All fields are required!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (isDomainUser && !licenseDB.IsDomainUser)
                    {
                        CustomMessageBoxForm.Show("This login is not a windows user", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (!isDomainUser && licenseDB.IsDomainUser)
                    {
                        CustomMessageBoxForm.Show("This login is a windows user", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    //Check if can add license
                    if (!DatabaseHelper.AddLicenseToDatabase(connectionString, databaseName, licenseDB))
                    {
                        return;
                    }

                    // The bound list receives the new record only after the database accepted it.
                    licensesList.Add(licenseDB);

                    CustomMessageBoxForm.Show($"User {licenseDB.Login} added successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    // Login and both host fields come from the stored row, since the login is
                    // read-only in edit mode; missing last-login times become empty strings.
                    string login = row.Login;
                    string name = nameTextEdit.Text;
                    string password = passwordTextEdit.Text;
                    string key = keyMemoEdit.Text;
                    string host = row.Host;
                    string host2 = row.Host2;
                    string h1ll = row.Host1LastLogin == null ? string.Empty : row.Host1LastLogin.ToString();
                    string h2ll = row.Host2LastLogin == null ? string.Empty : row.Host2LastLogin.ToString();

                    bool isActive = isActiveCheckEdit.Checked;

                    LicenseDB licenceDBEdited = new LicenseDB(login, name, password, key, host, host2,
                            h1ll, h2ll, isActive, false, isFreeLicense);
                    
                    int keyNumberCache = 0;

                    // Reading Number can fail on a key that cannot be decrypted; the error is
                    // shown and the save stops before the row is changed.
                    if (isActiveCheckEdit.Checked)
                    {
                        try
                        {
                            keyNumberCache = licenseKey.Number;
                        }
                        catch (Exception decryptException)
                        {
                            CustomMessageBoxForm.ShowException(decryptException, "Unable to decrypt license key", "Error");
                            return;
                        }
                    }

                    // Copy runs before the domain checks below, so it happens before any of those
                    // returns.
                    row.Copy(licenceDBEdited);

                    if (isDomainUser && !licenceDBEdited.IsDomainUser)
                    {
                        CustomMessageBoxForm.Show("This login is not a windows user", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    else if (!isDomainUser && licenceDBEdited.IsDomainUser)
                    {
                        CustomMessageBoxForm.Show("This login is a windows user", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    // Deactivating clears the name, key object and type on the row before it is
                    // written.
                    if(!isActiveCheckEdit.Checked)
                    {
                        row.Name = string.Empty;
                        row.LicenseKey = null;
                        row.LicenseType = string.Empty;
                    }
                    
                    bool goodPassword = true;

                    // The steps are nested: activation runs only after the update succeeds, and
                    // the password is changed only after activation succeeds. A false result at
                    // any step skips the refresh and success message, yet the form still closes at
                    // the end.
                    if (DatabaseHelper.UpdateLicenseInDatabase(connectionString, databaseName, row, keyMemoEdit.Text, keyNumberCache))
                    {
                        if (LicenseHelper.ActivateUser(connectionString, databaseName, licenceDBEdited.Login, licenceDBEdited.IsActive))
                        {
                            if (!isDomainUser)
                            {
                              // A password equal to the placeholder means the field was not
                              // edited, so no password change is sent.
                              if (passwordTextEdit.Text.Equals(licenceDBEdited.HiddenPass))
                              {
                                goodPassword = true;
                              }
                              else
                              {
                                goodPassword = LicenseHelper.ChangeUserPassword(connectionString, licenceDBEdited.Login, licenceDBEdited.Pass);
                              }
                            }
                            
                            if (goodPassword)
                            {
                                gridView.RefreshData();
                                CustomMessageBoxForm.Show("User " + licenceDBEdited.Login + " updated successfully", "Success", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                }
                this.Close();

            }
            catch (IncorrectKeyException ex)
            {
                if (ex.InnerException != null)
                {
                    CustomMessageBoxForm.Show("Incorrect key", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.InnerException.ToString());
                }
                else
                {
                    CustomMessageBoxForm.Show("Incorrect key", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.ToString());
                }
            }
            catch (Exception ex)
            {
                CustomMessageBoxForm.ShowException(ex, "Unable to save changes", "Error");
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void isActiveCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            SetControlsEnabled((sender as CheckEdit).Checked);
        }

        /// <summary>
        /// Switching the type reloads an edited row's stored key, or empties the editor for new
        /// users and free-key rows, so text typed for the other option does not carry over.
        /// </summary>
        private void licenseTypeRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            RadioGroup radioGroup = (sender as RadioGroup);

            keyMemoEdit.Text = row != null && !row.Key.Equals(LicenseHelperLibrary.LicenseHelper.freeLicenseKey) ? row.Key : string.Empty;

            
            keyLayoutControlItem.ContentVisible = isActiveCheckEdit.Checked? radioGroup.SelectedIndex != 0 : false;
        }

        private void EditForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Password editors are enabled only for SQL authentication; windows logins have no
        /// password here.
        /// </summary>
        private void authenticationRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            passwordTextEdit.Enabled = passwordConfirmTextEdit.Enabled= authenticationRadioGroup.EditValue.ToString().Equals("sql");
        }

        /// <summary>
        /// Normalises pasted keys: after TrimKey, a 256-character key other than the free key is
        /// split into eight lines of 32. Inserting from offset 224 down to 32 keeps each lower
        /// offset valid, because text added at a higher offset does not shift the positions before
        /// it.
        /// </summary>
        private void keyMemoEdit_EditValueChanging(object sender, ChangingEventArgs e)
        {
            string value = LicenseKey.TrimKey(e.NewValue.ToString());
            if(!value.Equals(LicenseHelperLibrary.LicenseHelper.freeLicenseKey) && value.Length==256)
            {
                e.NewValue= value.Insert(224, System.Environment.NewLine)
                                 .Insert(192, System.Environment.NewLine)
                                 .Insert(160, System.Environment.NewLine)
                                 .Insert(128, System.Environment.NewLine)
                                 .Insert(96, System.Environment.NewLine)
                                 .Insert(64, System.Environment.NewLine)
                                 .Insert(32, System.Environment.NewLine);
            }
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout; the license-type items have null values, so code reads them by
        /// SelectedIndex (0 Free, 1 Key). The password editors start disabled and the active box
        /// starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditForm));
            this.layoutControl = new DevExpress.XtraLayout.LayoutControl();
            this.authenticationRadioGroup = new DevExpress.XtraEditors.RadioGroup();
            this.nameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordConfirmTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            this.saveButton = new DevExpress.XtraEditors.SimpleButton();
            this.licenseTypeRadioGroup = new Brivitro.UserControls.RadioGroupControl.CustomSpacingRadioGroup();
            this.isActiveCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.loginTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.keyMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.loginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.licenseTypeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.keyLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.isActiveLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.cancelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.saveLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.passwordConfirmLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.nameLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).BeginInit();
            this.layoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordConfirmTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseTypeRadioGroup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isActiveCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseTypeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isActiveLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordConfirmLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControl
            // 
            this.layoutControl.AllowCustomization = false;
            this.layoutControl.Controls.Add(this.authenticationRadioGroup);
            this.layoutControl.Controls.Add(this.nameTextEdit);
            this.layoutControl.Controls.Add(this.passwordConfirmTextEdit);
            this.layoutControl.Controls.Add(this.cancelButton);
            this.layoutControl.Controls.Add(this.saveButton);
            this.layoutControl.Controls.Add(this.licenseTypeRadioGroup);
            this.layoutControl.Controls.Add(this.isActiveCheckEdit);
            this.layoutControl.Controls.Add(this.loginTextEdit);
            this.layoutControl.Controls.Add(this.passwordTextEdit);
            this.layoutControl.Controls.Add(this.keyMemoEdit);
            this.layoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl.Location = new System.Drawing.Point(0, 0);
            this.layoutControl.Name = "layoutControl";
            this.layoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(671, 234, 250, 350);
            this.layoutControl.Root = this.layoutControlGroup;
            this.layoutControl.Size = new System.Drawing.Size(370, 368);
            this.layoutControl.TabIndex = 1;
            this.layoutControl.Text = "layoutControl2";
            // 
            // authenticationRadioGroup
            // 
            this.authenticationRadioGroup.EditValue = "windows";
            this.authenticationRadioGroup.Location = new System.Drawing.Point(10, 60);
            this.authenticationRadioGroup.Name = "authenticationRadioGroup";
            this.authenticationRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.authenticationRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.authenticationRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.authenticationRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("windows", "Windows authentication"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("sql", "SQL Server authentication")});
            this.authenticationRadioGroup.Size = new System.Drawing.Size(338, 49);
            this.authenticationRadioGroup.StyleController = this.layoutControl;
            this.authenticationRadioGroup.TabIndex = 14;
            this.authenticationRadioGroup.SelectedIndexChanged += new System.EventHandler(this.authenticationRadioGroup_SelectedIndexChanged);
            // 
            // nameTextEdit
            // 
            this.nameTextEdit.Location = new System.Drawing.Point(101, 36);
            this.nameTextEdit.Name = "nameTextEdit";
            this.nameTextEdit.Size = new System.Drawing.Size(257, 20);
            this.nameTextEdit.StyleController = this.layoutControl;
            this.nameTextEdit.TabIndex = 13;
            // 
            // passwordConfirmTextEdit
            // 
            this.passwordConfirmTextEdit.Enabled = false;
            this.passwordConfirmTextEdit.Location = new System.Drawing.Point(101, 137);
            this.passwordConfirmTextEdit.Name = "passwordConfirmTextEdit";
            this.passwordConfirmTextEdit.Properties.UseSystemPasswordChar = true;
            this.passwordConfirmTextEdit.Size = new System.Drawing.Size(257, 20);
            this.passwordConfirmTextEdit.StyleController = this.layoutControl;
            this.passwordConfirmTextEdit.TabIndex = 12;
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(287, 334);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(71, 22);
            this.cancelButton.StyleController = this.layoutControl;
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.Location = new System.Drawing.Point(212, 334);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(71, 22);
            this.saveButton.StyleController = this.layoutControl;
            this.saveButton.TabIndex = 7;
            this.saveButton.Text = "Save";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // licenseTypeRadioGroup
            // 
            this.licenseTypeRadioGroup.Location = new System.Drawing.Point(101, 180);
            this.licenseTypeRadioGroup.Name = "licenseTypeRadioGroup";
            this.licenseTypeRadioGroup.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.licenseTypeRadioGroup.Properties.Appearance.Options.UseBackColor = true;
            this.licenseTypeRadioGroup.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.licenseTypeRadioGroup.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Free"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Key")});
            this.licenseTypeRadioGroup.Size = new System.Drawing.Size(247, 23);
            this.licenseTypeRadioGroup.StyleController = this.layoutControl;
            this.licenseTypeRadioGroup.TabIndex = 10;
            this.licenseTypeRadioGroup.SelectedIndexChanged += new System.EventHandler(this.licenseTypeRadioGroup_SelectedIndexChanged);
            // 
            // isActiveCheckEdit
            // 
            this.isActiveCheckEdit.EditValue = true;
            this.isActiveCheckEdit.Location = new System.Drawing.Point(101, 161);
            this.isActiveCheckEdit.Name = "isActiveCheckEdit";
            this.isActiveCheckEdit.Properties.Caption = "";
            this.isActiveCheckEdit.Size = new System.Drawing.Size(20, 19);
            this.isActiveCheckEdit.StyleController = this.layoutControl;
            this.isActiveCheckEdit.TabIndex = 5;
            this.isActiveCheckEdit.CheckedChanged += new System.EventHandler(this.isActiveCheckEdit_CheckedChanged);
            // 
            // loginTextEdit
            // 
            this.loginTextEdit.Location = new System.Drawing.Point(101, 12);
            this.loginTextEdit.Name = "loginTextEdit";
            this.loginTextEdit.Size = new System.Drawing.Size(257, 20);
            this.loginTextEdit.StyleController = this.layoutControl;
            this.loginTextEdit.TabIndex = 0;
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.Enabled = false;
            this.passwordTextEdit.Location = new System.Drawing.Point(101, 113);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.UseSystemPasswordChar = true;
            this.passwordTextEdit.Size = new System.Drawing.Size(257, 20);
            this.passwordTextEdit.StyleController = this.layoutControl;
            this.passwordTextEdit.TabIndex = 1;
            // 
            // keyMemoEdit
            // 
            this.keyMemoEdit.Location = new System.Drawing.Point(101, 207);
            this.keyMemoEdit.Name = "keyMemoEdit";
            this.keyMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.keyMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.keyMemoEdit.Size = new System.Drawing.Size(257, 123);
            this.keyMemoEdit.StyleController = this.layoutControl;
            this.keyMemoEdit.TabIndex = 6;
            this.keyMemoEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.keyMemoEdit_EditValueChanging);
            // 
            // layoutControlGroup
            // 
            this.layoutControlGroup.CustomizationFormText = "Root";
            this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup.GroupBordersVisible = false;
            this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.loginLayoutControlItem,
            this.passwordLayoutControlItem,
            this.licenseTypeLayoutControlItem,
            this.keyLayoutControlItem,
            this.isActiveLayoutControlItem,
            this.cancelLayoutControlItem,
            this.saveLayoutControlItem,
            this.emptySpaceItem1,
            this.passwordConfirmLayoutControlItem,
            this.nameLayoutControlItem,
            this.emptySpaceItem2,
            this.layoutControlItem1});
            this.layoutControlGroup.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup.Name = "Root";
            this.layoutControlGroup.Size = new System.Drawing.Size(370, 368);
            this.layoutControlGroup.TextVisible = false;
            // 
            // loginLayoutControlItem
            // 
            this.loginLayoutControlItem.Control = this.loginTextEdit;
            this.loginLayoutControlItem.CustomizationFormText = "User";
            this.loginLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.loginLayoutControlItem.MaxSize = new System.Drawing.Size(0, 24);
            this.loginLayoutControlItem.MinSize = new System.Drawing.Size(103, 24);
            this.loginLayoutControlItem.Name = "loginLayoutControlItem";
            this.loginLayoutControlItem.Size = new System.Drawing.Size(350, 24);
            this.loginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginLayoutControlItem.Text = "Login";
            this.loginLayoutControlItem.TextSize = new System.Drawing.Size(86, 13);
            // 
            // passwordLayoutControlItem
            // 
            this.passwordLayoutControlItem.Control = this.passwordTextEdit;
            this.passwordLayoutControlItem.CustomizationFormText = "Password";
            this.passwordLayoutControlItem.Location = new System.Drawing.Point(0, 101);
            this.passwordLayoutControlItem.MaxSize = new System.Drawing.Size(0, 24);
            this.passwordLayoutControlItem.MinSize = new System.Drawing.Size(103, 24);
            this.passwordLayoutControlItem.Name = "passwordLayoutControlItem";
            this.passwordLayoutControlItem.Size = new System.Drawing.Size(350, 24);
            this.passwordLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.passwordLayoutControlItem.Text = "Password";
            this.passwordLayoutControlItem.TextSize = new System.Drawing.Size(86, 13);
            // 
            // licenseTypeLayoutControlItem
            // 
            this.licenseTypeLayoutControlItem.AppearanceItemCaption.Options.UseTextOptions = true;
            this.licenseTypeLayoutControlItem.AppearanceItemCaption.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.licenseTypeLayoutControlItem.Control = this.licenseTypeRadioGroup;
            this.licenseTypeLayoutControlItem.CustomizationFormText = "License key";
            this.licenseTypeLayoutControlItem.Location = new System.Drawing.Point(0, 168);
            this.licenseTypeLayoutControlItem.MaxSize = new System.Drawing.Size(340, 27);
            this.licenseTypeLayoutControlItem.MinSize = new System.Drawing.Size(340, 27);
            this.licenseTypeLayoutControlItem.Name = "licenseTypeLayoutControlItem";
            this.licenseTypeLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.licenseTypeLayoutControlItem.Size = new System.Drawing.Size(350, 27);
            this.licenseTypeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.licenseTypeLayoutControlItem.Spacing = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 2);
            this.licenseTypeLayoutControlItem.Text = "License key";
            this.licenseTypeLayoutControlItem.TextSize = new System.Drawing.Size(86, 13);
            // 
            // keyLayoutControlItem
            // 
            this.keyLayoutControlItem.Control = this.keyMemoEdit;
            this.keyLayoutControlItem.CustomizationFormText = "Key";
            this.keyLayoutControlItem.Location = new System.Drawing.Point(0, 195);
            this.keyLayoutControlItem.MinSize = new System.Drawing.Size(103, 20);
            this.keyLayoutControlItem.Name = "keyLayoutControlItem";
            this.keyLayoutControlItem.Size = new System.Drawing.Size(350, 127);
            this.keyLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.keyLayoutControlItem.Text = " ";
            this.keyLayoutControlItem.TextSize = new System.Drawing.Size(86, 13);
            // 
            // isActiveLayoutControlItem
            // 
            this.isActiveLayoutControlItem.Control = this.isActiveCheckEdit;
            this.isActiveLayoutControlItem.CustomizationFormText = "Is Brivitro user";
            this.isActiveLayoutControlItem.Location = new System.Drawing.Point(0, 149);
            this.isActiveLayoutControlItem.MaxSize = new System.Drawing.Size(113, 19);
            this.isActiveLayoutControlItem.MinSize = new System.Drawing.Size(113, 19);
            this.isActiveLayoutControlItem.Name = "isActiveLayoutControlItem";
            this.isActiveLayoutControlItem.Size = new System.Drawing.Size(113, 19);
            this.isActiveLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.isActiveLayoutControlItem.Text = "Is Brivitro user";
            this.isActiveLayoutControlItem.TextSize = new System.Drawing.Size(86, 13);
            // 
            // cancelLayoutControlItem
            // 
            this.cancelLayoutControlItem.Control = this.cancelButton;
            this.cancelLayoutControlItem.CustomizationFormText = "cancelLayoutControlItem";
            this.cancelLayoutControlItem.Location = new System.Drawing.Point(275, 322);
            this.cancelLayoutControlItem.MaxSize = new System.Drawing.Size(75, 26);
            this.cancelLayoutControlItem.MinSize = new System.Drawing.Size(75, 26);
            this.cancelLayoutControlItem.Name = "cancelLayoutControlItem";
            this.cancelLayoutControlItem.Size = new System.Drawing.Size(75, 26);
            this.cancelLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.cancelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.cancelLayoutControlItem.TextVisible = false;
            // 
            // saveLayoutControlItem
            // 
            this.saveLayoutControlItem.Control = this.saveButton;
            this.saveLayoutControlItem.CustomizationFormText = "saveLayoutControlItem";
            this.saveLayoutControlItem.Location = new System.Drawing.Point(200, 322);
            this.saveLayoutControlItem.MaxSize = new System.Drawing.Size(75, 26);
            this.saveLayoutControlItem.MinSize = new System.Drawing.Size(75, 26);
            this.saveLayoutControlItem.Name = "saveLayoutControlItem";
            this.saveLayoutControlItem.Size = new System.Drawing.Size(75, 26);
            this.saveLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.saveLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.saveLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.CustomizationFormText = "emptySpaceItem1";
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 322);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(200, 26);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // passwordConfirmLayoutControlItem
            // 
            this.passwordConfirmLayoutControlItem.Control = this.passwordConfirmTextEdit;
            this.passwordConfirmLayoutControlItem.CustomizationFormText = "Confirm";
            this.passwordConfirmLayoutControlItem.Location = new System.Drawing.Point(0, 125);
            this.passwordConfirmLayoutControlItem.Name = "passwordConfirmLayoutControlItem";
            this.passwordConfirmLayoutControlItem.Size = new System.Drawing.Size(350, 24);
            this.passwordConfirmLayoutControlItem.Text = "Confirm password";
            this.passwordConfirmLayoutControlItem.TextSize = new System.Drawing.Size(86, 13);
            // 
            // nameLayoutControlItem
            // 
            this.nameLayoutControlItem.Control = this.nameTextEdit;
            this.nameLayoutControlItem.CustomizationFormText = "Full name";
            this.nameLayoutControlItem.Location = new System.Drawing.Point(0, 24);
            this.nameLayoutControlItem.Name = "nameLayoutControlItem";
            this.nameLayoutControlItem.Size = new System.Drawing.Size(350, 24);
            this.nameLayoutControlItem.Text = "Full name";
            this.nameLayoutControlItem.TextSize = new System.Drawing.Size(86, 13);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(113, 149);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(237, 19);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.authenticationRadioGroup;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(340, 53);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(340, 53);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.layoutControlItem1.Size = new System.Drawing.Size(350, 53);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // EditForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(370, 368);
            this.Controls.Add(this.layoutControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "EditForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "User details";
            this.Load += new System.EventHandler(this.EditForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl)).EndInit();
            this.layoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.authenticationRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordConfirmTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseTypeRadioGroup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isActiveCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.licenseTypeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isActiveLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cancelLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.saveLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordConfirmLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.XtraLayout.LayoutControl layoutControl;
        private DevExpress.XtraEditors.TextEdit passwordConfirmTextEdit;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private Brivitro.UserControls.RadioGroupControl.CustomSpacingRadioGroup licenseTypeRadioGroup;
        private DevExpress.XtraEditors.CheckEdit isActiveCheckEdit;
        private DevExpress.XtraEditors.TextEdit loginTextEdit;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.MemoEdit keyMemoEdit;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem loginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem licenseTypeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem keyLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem isActiveLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem cancelLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem passwordConfirmLayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton saveButton;
        private DevExpress.XtraLayout.LayoutControlItem saveLayoutControlItem;
        private DevExpress.XtraEditors.TextEdit nameTextEdit;
        private DevExpress.XtraLayout.LayoutControlItem nameLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.RadioGroup authenticationRadioGroup;
        /// <summary>
        /// Hosts the authentication radio group; the constructor disables it in edit mode so the
        /// login type cannot change.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
