using System;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.CustomControls;
using Brivitro.CustomMessageBox;
using Brivitro.LicenseHelperLibrary.Repository;

namespace Brivitro.AdministratorConsole.Forms
{
    /// <summary>
    /// Asks for a new user: its login (DOMAIN\user for a Windows login), the password of a SQL Server login, and
    /// whether it is active.
    /// </summary>
    public class AddUserForm : BaseXtraForm
    {
        private readonly TextBox loginTextBox = new TextBox();
        private readonly TextBox passwordTextBox = new TextBox { UseSystemPasswordChar = true };
        private readonly TextBox confirmTextBox = new TextBox { UseSystemPasswordChar = true };
        private readonly CheckBox activeCheckBox = new CheckBox { Text = "Active (member of the users role, gets a licence row)", Checked = true, AutoSize = true };

        public RepositoryLicense License { get; private set; }

        public AddUserForm()
        {
            Text = "Add user";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 190);

            var layout = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, RowCount = 4, Height = 140, Padding = new Padding(10) };
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 130));
            layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            AddRow(layout, "Login:", loginTextBox);
            AddRow(layout, "Password:", passwordTextBox);
            AddRow(layout, "Confirm password:", confirmTextBox);
            layout.Controls.Add(activeCheckBox, 1, 3);
            // The password fields are disabled as soon as the login contains a backslash. Text
            // already typed in them stays, but Accept ignores it.
            loginTextBox.TextChanged += (s, e) => passwordTextBox.Enabled = confirmTextBox.Enabled = !IsDomainLogin;

            var okButton = new Button { Text = "Add", Size = new Size(80, 26), Location = new Point(ClientSize.Width - 180, 150) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(80, 26), Location = new Point(ClientSize.Width - 92, 150) };
            okButton.Click += (s, e) => Accept();
            AcceptButton = okButton;
            CancelButton = cancelButton;
            Controls.Add(layout);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
        }

        /// <summary>
        /// This reads the untrimmed text. Trimming in Accept cannot add or remove a backslash, so
        /// the two agree.
        /// </summary>
        private bool IsDomainLogin => loginTextBox.Text.Contains(@"\");

        private static void AddRow(TableLayoutPanel layout, string label, Control editor)
        {
            // Each row holds two controls, a label and an editor. Example: the third call sees 4
            // controls and uses row 2. This holds only while every earlier control came from
            // AddRow; the check box is therefore added afterwards at an explicit row 3.
            int row = layout.Controls.Count / 2;
            layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            editor.Dock = DockStyle.Fill;
            layout.Controls.Add(editor, 1, row);
        }

        private void Accept()
        {
            string login = loginTextBox.Text.Trim();
            string message = ValidateUser(login, passwordTextBox.Text, confirmTextBox.Text);
            // On invalid input the dialog stays open and License is not replaced.
            if (message != null)
            {
                CustomMessageBoxForm.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning, owner: this);
                return;
            }
            // A Windows login is stored with a null password, even if the password boxes hold
            // text. Setting DialogResult closes the dialog.
            License = new RepositoryLicense { Login = login, Pass = IsDomainLogin ? null : passwordTextBox.Text, IsActive = activeCheckBox.Checked };
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Null when the new user's fields will do, else what is wrong: a login is required, and a SQL Server login
        /// (one without a backslash) needs a password, typed twice the same.
        /// </summary>
        public static string ValidateUser(string login, string password, string confirmation)
        {
            // Whitespace counts as missing. A login with a backslash needs no password. The
            // password is compared exactly, untrimmed. Examples: ("DOM\ann", "", "") gives null;
            // ("ann", "x", "y") gives the mismatch message.
            if (string.IsNullOrWhiteSpace(login))
                return "The login is required.";
            if (login.Contains(@"\"))
                return null;
            if (string.IsNullOrEmpty(password))
                return "The password is required for a SQL Server login.";
            return password == confirmation ? null : "Passwords don't match.";
        }
    }

    /// <summary>
    /// Asks for a user's licence key (pasted as one or more lines).
    /// </summary>
    public class LicenseKeyForm : BaseXtraForm
    {
        private readonly TextBox keyTextBox = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical };

        /// <summary>
        /// Returned exactly as typed, line breaks included.
        /// </summary>
        public string Key => keyTextBox.Text;

        public LicenseKeyForm(string login)
        {
            Text = "Licence key of " + login;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 200);
            keyTextBox.Location = new Point(10, 10);
            keyTextBox.Size = new Size(400, 140);
            // The OK button closes the dialog through its DialogResult without any check of the
            // key. No AcceptButton is set, so Enter stays in the multiline box.
            var okButton = new Button { Text = "Set", DialogResult = DialogResult.OK, Size = new Size(80, 26), Location = new Point(240, 162) };
            var cancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Size = new Size(80, 26), Location = new Point(328, 162) };
            CancelButton = cancelButton;
            Controls.Add(keyTextBox);
            Controls.Add(okButton);
            Controls.Add(cancelButton);
        }
    }
}
