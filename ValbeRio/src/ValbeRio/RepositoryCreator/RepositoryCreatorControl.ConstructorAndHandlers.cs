using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Brivitro.RepositoryCreator.Helpers;
using ValbeRio.Classes;
using ValbeRio.UserControls;

namespace ValbeRio.RepositoryCreator
{
    /// <summary>
    /// The rest of the repository creator step, which the commit does not hold: the constructor, the fields the
    /// other pieces use and the handlers that the designer part wires, written from that wiring. The step's driver
    /// (building the create or upgrade instruction list and turning the pages on Next) is not in the commit.
    /// </summary>
    public partial class RepositoryCreatorControl
    {
        private const string DefaultPort = "1433";

        private string lastProvidedLogin;
        private bool lastProvidedSavePassword;

        /// <summary>The batches that the script worker runs, in order (the first one selects the database).</summary>
        private List<Instruction> instructions = new List<Instruction>();
        private readonly StringBuilder exceptions = new StringBuilder();

        /// <summary>
        /// Next may be taken once the connection details are complete: host and database, and the login unless
        /// the current Windows account signs in.
        /// </summary>
        public bool AllowEnterNextAction { get; private set; }

        /// <summary>Raised by the "create new file repository" link of a page's sub-caption.</summary>
        public event Action CreateNewFileRepository;

        public RepositoryCreatorControl()
        {
            InitializeComponent();

            DataTable authenticationTypes = new DataTable();
            authenticationTypes.Columns.Add("id", typeof(int));
            authenticationTypes.Columns.Add("type", typeof(string));
            authenticationTypes.Rows.Add(Authentication.WindowsIndex, "Windows Authentication");
            authenticationTypes.Rows.Add(Authentication.SqlServerIndex, "SQL Server Authentication");
            authenticationTypes.Rows.Add(Authentication.ActiveDirectoryPasswordIndex, "Azure Active Directory - Password");
            authenticationTypes.Rows.Add(Authentication.ActiveDirectoryIntegratedIndex, "Azure Active Directory - Integrated");
            authenticationLookUpEdit.Properties.DataSource = authenticationTypes;
            authenticationLookUpEdit.Properties.DropDownRows = authenticationTypes.Rows.Count;
            authenticationLookUpEdit.EditValue = Authentication.SqlServerIndex;

            ShowPageCaption(xtraTabControl.SelectedTabPage as RepositoryCreatorXtraTabPage);
        }

        private string ConnectionString
        {
            get
            {
                SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder
                {
                    DataSource = string.IsNullOrWhiteSpace(portTextEdit.Text) ? hostTextEdit.Text : $"{hostTextEdit.Text},{portTextEdit.Text}",
                    ApplicationName = Assembly.GetExecutingAssembly().GetName().Name
                };
                if (Authentication.IsWindowsAuthentication(authenticationLookUpEdit))
                {
                    builder.IntegratedSecurity = true;
                }
                else
                {
                    builder.UserID = loginTextEdit.Text;
                    builder.Password = passwordTextEdit.Text;
                }
                return builder.ConnectionString;
            }
        }

        private void ShowPageCaption(RepositoryCreatorXtraTabPage page)
        {
            captionLabelControl.Text = page?.CaptionText;
            subCaptionLabelControl.Text = page?.SubCaptionText;
        }

        private void xtraTabControl_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            ShowPageCaption(e.Page as RepositoryCreatorXtraTabPage);
        }

        private void subCaptionLabelControl_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            if (e.Link == "create_new_file")
            {
                CreateNewFileRepository?.Invoke();
            }
            else
            {
                Tools.Links.OpenLink(e.Link, FindForm());
            }
        }

        private void customToolTipController_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            Tools.Links.OpenLink(e.Link, FindForm());
        }

        /// <summary>
        /// Nothing follows from the check box at once: the authentication handler remembers and restores it, and the
        /// host reads it (the saving of login values is not in the commit).
        /// </summary>
        private void passwordCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void RefreshAllowEnterNextAction()
        {
            bool windowsAuthentication = Authentication.IsWindowsAuthentication(authenticationLookUpEdit)
                || Authentication.IsActiveDirectoryIntegrated(authenticationLookUpEdit);
            AllowEnterNextAction = !string.IsNullOrWhiteSpace(hostTextEdit.Text) && !string.IsNullOrWhiteSpace(databaseTextEdit.Text)
                && (windowsAuthentication || !string.IsNullOrWhiteSpace(loginTextEdit.Text));
        }

        private void hostTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            RefreshAllowEnterNextAction();
        }

        private void portTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            RefreshAllowEnterNextAction();
        }

        private void loginTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            RefreshAllowEnterNextAction();
        }

        private void databaseTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            RefreshAllowEnterNextAction();
        }

        private void defaultPortLabelControl_HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            portTextEdit.Text = DefaultPort;
        }

        private void textEdit_Enter(object sender, EventArgs e)
        {
            (sender as TextEdit).SelectionStart = 0;
            (sender as TextEdit).SelectionLength = (sender as TextEdit).Text.Length;
        }

        private void refreshButton_Click(object sender, EventArgs e)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(ConnectionString);
            upgradeGrid.DataSource = DatabaseHelper.GetConnectedUsers(builder.ConnectionString, databaseTextEdit.Text,
                builder.DataSource, builder.ApplicationName);
            upgradeGrid.Refresh();
        }

        /// <summary>
        /// Runs the batches in order on one connection; the first failing batch ends the run with its message
        /// kept for the error page. The batch index is reported as the progress.
        /// </summary>
        private void scriptBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            exceptions.Clear();
            using (SqlConnection connection = new SqlConnection(ConnectionString))
            {
                connection.Open();
                for (int i = 0; i < instructions.Count; ++i)
                {
                    if (scriptBackgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }
                    try
                    {
                        using (SqlCommand command = new SqlCommand(instructions[i].Script, connection))
                        {
                            command.ExecuteNonQuery();
                        }
                    }
                    catch (Exception ex)
                    {
                        exceptions.AppendLine(ex.Message);
                        return;
                    }
                    scriptBackgroundWorker.ReportProgress(i);
                    Thread.Sleep(5);
                }
            }
        }

        private void scriptBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (!scriptBackgroundWorker.CancellationPending)
            {
                progressBarControl.PerformStep();
                progressBarControl.Update();
            }
        }

        private void scriptBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                exceptions.AppendLine(e.Error.Message);
            }
            exceptionsTextBox.Text = exceptions.ToString();
            xtraTabControl.SelectedTabPage = exceptions.Length > 0 ? errorXtraTabPage : completionXtraTabPage;
        }
    }
}
