/*
 * Shows a two-entry picker on the login wizard that lets the user choose between a server
 * repository and a file. The entry texts and icons are picked by ActionMode when the control
 * loads. The selection reaches the host in three ways: SelectedIndexChanged and AllowNextChanged
 * fire as the list selection changes, OptionDoubleClick fires on a left double-click, and
 * GetNextCommand maps the index plus ActionMode to the next wizard tab. ActionMode and the option
 * texts must be set before Load, because the list is built only then. In every list the server
 * entry sits at index 0 and the file entry at index 1.
 */
using ValbeRio.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ValbeRio.Tools;
using ValbeRio.Data.EventArgsDef;
using ValbeRio.Tools.UI;

namespace ValbeRio.UserControls.LoginForm
{
    public partial class LoginFileOrServerControl : UserControl, IPageLoginControl, ILoginControl
    {
        public bool IsNextButtonVisible { get; set; } = true;

        public bool IsPrevButtonAvailable { get; set; } = true;
        public bool IsNextButtonAvailable { get; set; } = true;

        public LoginFileOrServerControl()
        {
            InitializeComponent();

            // Applied after InitializeComponent so the skin colour replaces any back colour the
            // designer set, on both this control and the inner list.
            BackColor = SkinColors.ControlColorFromSystemColors;
            captionListBoxControl.BackColor = SkinColors.ControlColorFromSystemColors;
        }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public LoginActionModeEnum.LoginActionMode ActionMode { get; set; }

        /// <summary>
        /// Text for the file entry, which despite its name is placed second (index 1) in every list
        /// Load builds; SecondOption labels the server entry at index 0. These texts are read only
        /// when Load runs, so later changes do not update the shown list.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string FirstOption { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string SecondOption { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string FirstOptionSubtitle { get; set; }

        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string SecondOptionSubtitle { get; set; }

        /// <summary>
        /// Nothing is stored here: reads and writes pass straight to the inner list's caption,
        /// whose designer default is "File or server".
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Caption
        {
            get => captionListBoxControl.Caption;
            set => captionListBoxControl.Caption = value;
        }

        public string NextButtonText => "Next >";
        public string PrevButtonText => "< Back";
        /// <summary>
        /// Has no initializer, so it starts false while the other three button flags start true.
        /// </summary>
        public bool IsPrevButtonVisible { get; set; }

        /// <summary>
        /// Raised with no arguments, so subscribers must read the current selection themselves, for
        /// example through GetNextCommand.
        /// </summary>
        public event Action OptionDoubleClick;

        public event EventHandler AllowNextChanged;
        public event EventHandler<int> SelectedIndexChanged;

        /// <summary>
        /// Set to true by ProcessCmdKey on any command key and never reset within this control.
        /// </summary>
        public bool ContinueFocusNavigation { get; set; }

        /// <summary>
        /// Index 0 is the server entry and yields Server whatever ActionMode is. Index 1 is the
        /// file entry: Create gives CreateFile, Open gives OpenFile, and None or any other value
        /// gives File. Any other index, such as -1 when nothing is selected, gives Unknown.
        /// Example: with ActionMode Open and the second entry selected, the result is OpenFile.
        /// </summary>
        public LoginTabCommandEnum.LoginTabCommand GetNextCommand()
        {
            if (captionListBoxControl.SelectedIndex == 0)
                return LoginTabCommandEnum.LoginTabCommand.Server;
            else if (captionListBoxControl.SelectedIndex == 1)
            {
                switch (ActionMode)
                {
                    case LoginActionModeEnum.LoginActionMode.None: return LoginTabCommandEnum.LoginTabCommand.File;
                    case LoginActionModeEnum.LoginActionMode.Create: return LoginTabCommandEnum.LoginTabCommand.CreateFile;
                    case LoginActionModeEnum.LoginActionMode.Open: return LoginTabCommandEnum.LoginTabCommand.OpenFile;
                    default: return LoginTabCommandEnum.LoginTabCommand.File;
                }
            }

            return LoginTabCommandEnum.LoginTabCommand.Unknown;
        }

        /// <summary>
        /// Builds the list once per load from ActionMode: Create shows create-repository and
        /// new-project entries, Open shows connect and open entries, and any other mode shows the
        /// general repository and file entries. The early returns stop the general list from
        /// replacing a mode-specific one, and each branch puts the server entry first so that
        /// GetNextCommand's index mapping holds.
        /// </summary>
        private void LoginUserControl1_Load(object sender, EventArgs e)
        {
            if (ActionMode == LoginActionModeEnum.LoginActionMode.Create)
            {
                captionListBoxControl.SetDataSource(new List<MenuOption>
                {
                    new MenuOption(
                        LoginMenuOptionEnum.CreateRepository,
                        SecondOption,
                        SecondOptionSubtitle,
                        Properties.Resources.server_repository_add_64,
                        "Create a new repository database on an SQL Server instance." + System.Environment.NewLine +
                        "A repository can also be <href=https://vendor.example/docs/creating-server-repository-manually?utm_source=App&utm_medium=App>created manually</href> with DDL scripts."),
                    new MenuOption(
                        LoginMenuOptionEnum.NewProject,
                        FirstOption,
                        FirstOptionSubtitle,
                        Properties.Resources.file_repository_add_64,
                        "Choose a local directory to create the Brivitro file in." + System.Environment.NewLine +
                        "Working on network locations or a OneDrive folders may cause performance issues.")
                });
                return;
            }
            if (ActionMode == LoginActionModeEnum.LoginActionMode.Open)
            {
                captionListBoxControl.SetDataSource(new List<MenuOption>
                {
                    new MenuOption(
                        LoginMenuOptionEnum.ConnectToRepository,
                        SecondOption,
                        SecondOptionSubtitle,
                        Properties.Resources.server_repository_connect_64,
                        "Choose this option if you already have access to Brivitro repository." + System.Environment.NewLine +
                        "This is not an option to connect to the database you want to document!"),
                    new MenuOption(
                        LoginMenuOptionEnum.OpenProject,
                        FirstOption,
                        FirstOptionSubtitle,
                        Properties.Resources.file_repository_connect_64,
                        "Choose a Brivitro file to open." + System.Environment.NewLine +
                        "If the file is stored on a network drive, to avoid performance issues create a copy on a local disk first.")
                });
                return;
            }
            
            captionListBoxControl.SetDataSource(new List<MenuOption>
            {
                new MenuOption(
                    LoginMenuOptionEnum.Reopsitory, 
                    SecondOption, 
                    SecondOptionSubtitle, 
                    Properties.Resources.server_repository_64,
                    "Recommended option, best for multi-user environments." + System.Environment.NewLine +
                    "Data is stored in a dedicated databases in your SQL Server or Azure SQL Database environment." + System.Environment.NewLine +
                    "Requires admin access to server to create and set up the database." + System.Environment.NewLine +
                    "Required for some of the features."),
                new MenuOption(
                    LoginMenuOptionEnum.File, 
                    FirstOption, 
                    FirstOptionSubtitle, 
                    Properties.Resources.file_repository_64,
                    "Good and quick option for single-user environments." + System.Environment.NewLine + 
                    "Some advanced features are not available.")
            });
        }

        private void captionListBoxControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Right and middle double-clicks are ignored.
            if (e.Button != MouseButtons.Left)
                return;

            OptionDoubleClick?.Invoke();
        }

        private void captionListBoxControl_MouseClick(object sender, MouseEventArgs e)
        {
            // A left click reports that Next may be enabled without checking whether an item is
            // selected; selection changes report the real state through the handler further down.
            if (e.Button != MouseButtons.Left)
                return;

            AllowNextChanged(this, new BoolEventArgs(true));
        }

        /// <summary>
        /// Focusing first selects the first entry if none is selected. The current index is then
        /// announced again so the host sees this page's selection even if it has not changed since
        /// the page was last shown.
        /// </summary>
        public void TabActivated()
        {
            Focus(true);
            SelectedIndexChanged?.Invoke(this, captionListBoxControl.SelectedIndex);
        }

        private void captionListBoxControl_SelectedItemChanged(object sender, EventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, captionListBoxControl.SelectedIndex);
            // Next is allowed exactly when something is selected, because -1 means no selection.
            AllowNextChanged?.Invoke(this, new BoolEventArgs(captionListBoxControl.SelectedIndex != -1));
        }

        /// <summary>
        /// The direction is ignored and the result is always true, since the list is the only focus
        /// target. Moving focus here also selects the first entry when nothing is selected yet.
        /// </summary>
        public bool Focus(bool forward)
        {
            ActiveControl = captionListBoxControl;
            captionListBoxControl.SelectFirstIfAnyNotSelected();
            return true;
        }

        /// <summary>
        /// Records that keyboard command handling happened, then leaves processing of the key to
        /// the base class unchanged.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
            ContinueFocusNavigation = true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
