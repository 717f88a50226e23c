/*
 * Lists the repository's users in a read-only grid bound to a BindingList, with a tool bar to add
 * a user, set a licence key, remove a user or refresh. Each action runs a dialog and a database
 * call, then calls LoadUsers, which replaces the whole list from the database. Buttons are enabled
 * from the signed-in login's permissions once, at construction. Errors are reported through
 * GeneralExceptionHandling or a message box, and the form stays open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.AdministratorConsole.Controls.Renderers;
using Brivitro.AdministratorConsole.Tools;
using Brivitro.AdministratorConsole.Tools.Exceptions;
using Brivitro.CustomControls;
using Brivitro.CustomMessageBox;
using Brivitro.LicenseHelperLibrary;
using Brivitro.LicenseHelperLibrary.Repository;

namespace Brivitro.AdministratorConsole.Forms
{
    /// <summary>
    /// The console's main screen: the repository's users with their logins and licences; users are added and removed
    /// through Tools/DatabaseHelper and given licence keys, as far as Tools/Permissions allow the signed-in login.
    /// </summary>
    public class MainForm : BaseXtraForm
    {
        private readonly string connectionString;
        private readonly string database;
        /// <summary>
        /// The grid's data source: rows follow this list, and LoadUsers refills it in place rather
        /// than replacing it.
        /// </summary>
        private readonly BindingList<RepositoryLicense> users = new BindingList<RepositoryLicense>();
        private readonly DataGridView usersGrid = new DataGridView();
        private readonly ToolStrip toolStrip = new ToolStrip();
        private readonly ToolStripButton addButton = new ToolStripButton("Add user");
        private readonly ToolStripButton keyButton = new ToolStripButton("Set licence key");
        private readonly ToolStripButton removeButton = new ToolStripButton("Remove user");
        private readonly ToolStripButton refreshButton = new ToolStripButton("Refresh");
        private readonly ToolStripStatusLabel statusLabel = new ToolStripStatusLabel();

        public MainForm(string connectionString, string database)
        {
            this.connectionString = connectionString;
            this.database = database;
            InitializeComponent();
            // Permissions are read only here; a change in rights takes effect the next time the
            // form is opened.
            addButton.Enabled = Permissions.CanAddUser;
            keyButton.Enabled = removeButton.Enabled = Permissions.CanEditLicense;
        }

        /// <summary>The users shown.</summary>
        public IList<RepositoryLicense> Users => users;

        /// <summary>
        /// Null when the grid has no current row, for example when the list is empty; both actions
        /// that use it then do nothing.
        /// </summary>
        public RepositoryLicense SelectedUser => usersGrid.CurrentRow?.DataBoundItem as RepositoryLicense;

        /// <summary>
        /// The title reads database, so the fields must be set before this runs. Column widths come
        /// from FillWeight: 40 for Login plus 5 × 12 for the check columns totals 100, so Login
        /// takes about 40% of the width. The grid is added first so its Fill docking takes the
        /// space left after the tool and status strips.
        /// </summary>
        private void InitializeComponent()
        {
            Text = string.Format("Brivitro {0} Administration Console - {1}", ProgramVersion.Version, database);
            ClientSize = new Size(760, 460);
            StartPosition = FormStartPosition.CenterScreen;

            toolStrip.Renderer = new FlatToolStripRenderer();
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] { addButton, keyButton, removeButton, new ToolStripSeparator(), refreshButton });
            addButton.Click += (s, e) => AddUser();
            keyButton.Click += (s, e) => SetLicenseKey();
            removeButton.Click += (s, e) => RemoveUser();
            refreshButton.Click += (s, e) => LoadUsers();

            usersGrid.Dock = DockStyle.Fill;
            usersGrid.ReadOnly = true;
            usersGrid.AllowUserToAddRows = usersGrid.AllowUserToDeleteRows = false;
            usersGrid.RowHeadersVisible = false;
            usersGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            usersGrid.MultiSelect = false;
            usersGrid.AutoGenerateColumns = false;
            usersGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            usersGrid.BackgroundColor = SystemColors.Window;
            usersGrid.Columns.Add(TextColumn(nameof(RepositoryLicense.Login), "Login", 40));
            usersGrid.Columns.Add(CheckColumn(nameof(RepositoryLicense.IsDomainUser), "Windows login"));
            usersGrid.Columns.Add(CheckColumn(nameof(RepositoryLicense.HasLogin), "Login exists"));
            usersGrid.Columns.Add(CheckColumn(nameof(RepositoryLicense.IsActive), "Active"));
            usersGrid.Columns.Add(CheckColumn(nameof(RepositoryLicense.IsOffline), "Offline"));
            usersGrid.Columns.Add(CheckColumn(nameof(RepositoryLicense.HasKey), "Licence key"));
            usersGrid.DataSource = users;

            var statusStrip = new StatusStrip();
            statusStrip.Items.Add(statusLabel);

            Controls.Add(usersGrid);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
        }

        private static DataGridViewColumn TextColumn(string property, string header, int weight)
        {
            return new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, FillWeight = weight };
        }

        private static DataGridViewColumn CheckColumn(string property, string header)
        {
            return new DataGridViewCheckBoxColumn { DataPropertyName = property, HeaderText = header, FillWeight = 12 };
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The list is filled once the form is about to show, not in the constructor.
            LoadUsers();
        }

        /// <summary>
        /// Reads the repository's users again; false (after showing the error) when they can't be read.
        /// </summary>
        public bool LoadUsers()
        {
            try
            {
                // If this throws, the list is untouched and the old rows stay visible.
                List<RepositoryLicense> licenses = LicenseHelper.GetRepositoryLicenses(connectionString);
                // Change events are held back so the grid isn't updated for every row.
                // ResetBindings then refreshes it once.
                users.RaiseListChangedEvents = false;
                users.Clear();
                licenses.ForEach(users.Add);
                users.RaiseListChangedEvents = true;
                users.ResetBindings();
                statusLabel.Text = $"{users.Count} user(s) in {database}";
                return true;
            }
            catch (Exception ex)
            {
                // Change events are turned back on, so a failure partway through doesn't leave the
                // grid deaf to later changes.
                users.RaiseListChangedEvents = true;
                GeneralExceptionHandling.Handle(ex, "Unable to read the repository's users.", this);
                return false;
            }
        }

        private void AddUser()
        {
            using (var form = new AddUserForm())
            {
                // A cancelled dialog returns without reloading.
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // The success message shows only when the helper returns true.
                    if (DatabaseHelper.AddLicenseToDatabase(connectionString, database, form.License, this))
                    {
                        CustomMessageBoxForm.Show($"User <b>{form.License.Login}</b> added.", "Success", MessageBoxButtons.OK, MessageBoxIcon.Information, owner: this);
                    }
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, "Unable to insert user.", this);
                }
            }
            // The list is reloaded after every confirmed dialog, whether the insert succeeded or
            // not.
            LoadUsers();
        }

        private void SetLicenseKey()
        {
            RepositoryLicense user = SelectedUser;
            if (user == null)
                return;
            using (var form = new LicenseKeyForm(user.Login))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    // The list is reloaded only when the helper reports the key as set.
                    if (LicenseHelper.SetLicenseKey(connectionString, user.Login, form.Key))
                        LoadUsers();
                }
                catch (IncorrectKeyException ex)
                {
                    // A rejected key gets its own message, with the exception's text as the
                    // detail.
                    CustomMessageBoxForm.Show("Incorrect key", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, ex.Message, owner: this);
                }
                catch (Exception ex)
                {
                    GeneralExceptionHandling.Handle(ex, "Unable to set the licence key.", this);
                }
            }
        }

        private void RemoveUser()
        {
            RepositoryLicense user = SelectedUser;
            if (user == null)
                return;
            // Removal asks for confirmation first. The text says only the licence key is cleared
            // and the server login is kept.
            if (CustomMessageBoxForm.Show($"Remove user <b>{user.Login}</b>? Its licence key is cleared; the login stays on the server.",
                    "Remove user", MessageBoxButtons.YesNo, MessageBoxIcon.Question, owner: this) != DialogResult.Yes)
                return;
            if (DatabaseHelper.RemoveUserFromDatabase(connectionString, user.Login, this))
                LoadUsers();
        }
    }
}
