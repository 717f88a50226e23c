/*
 * A login wizard page that offers two choices, one to create and one to open, worded and
 * illustrated for local files or for a server repository according to StorageType. The list is
 * filled once, in the Load handler, with two options whose captions come from FirstOption and
 * SecondOption, so those properties and StorageType must be set before the control loads. The host
 * learns about user actions only through events: a left double-click raises OptionDoubleClick, a
 * left click raises AllowNextChanged, and selection changes raise SelectedIndexChanged.
 * GetNextCommand turns the selected position into the next wizard command.
 */
using ValbeRio.Data.EventArgsDef;
using ValbeRio.Enums;
using ValbeRio.Tools;
using ValbeRio.Tools.UI;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;

namespace ValbeRio.UserControls.LoginForm
{
    public partial class LoginNewOrExistingControl : UserControl, IPageLoginControl
    {
        #region Initialization

        /// <summary>
        /// All four button flags start as true, and nothing in this class changes them, so both
        /// buttons stay shown and enabled unless the host sets them.
        /// </summary>
        public bool IsPrevButtonVisible { get; set; } = true;
        public bool IsNextButtonVisible { get; set; } = true;
        public bool IsPrevButtonAvailable { get; set; } = true;
        public bool IsNextButtonAvailable { get; set; } = true;
        public LoginNewOrExistingControl()
        {
            InitializeComponent();
            // These run after InitializeComponent, so they replace the white back color the
            // designer sets on the list.
            this.BackColor = SkinColors.ControlColorFromSystemColors;
            this.captionListBoxControl.BackColor = SkinColors.ControlColorFromSystemColors;
        }

        /// <summary>
        /// Read only in the Load handler, so setting it after the control has loaded does not
        /// rebuild the options.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        public LoginStorageTypeEnum.LoginStorageType StorageType { get; set; }
        /// <summary>
        /// Copied into the first menu option when the control loads. Later changes do not reach the
        /// list.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public string FirstOption { get; set; }
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public string SecondOption { get; set; }
        /// <summary>
        /// Has no storage of its own. It reads and writes the caption of the inner list control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always)]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(true)]
        [Editor(typeof(MultilineStringEditor), typeof(UITypeEditor))]
        public string Caption
        {
            get
            {
                return this.captionListBoxControl.Caption;
            }
            set
            {
                this.captionListBoxControl.Caption = value;
            }
        }

        /// <summary>
        /// Fixed text. It does not depend on which option is selected.
        /// </summary>
        public string NextButtonText
        {
            get
            {
                return "Next >";
            }
        }
        public string PrevButtonText
        {
            get
            {
                return "< Back";
            }
        }
        #endregion

        public event Action OptionDoubleClick;
        public event EventHandler AllowNextChanged;
        public event EventHandler NextTextChanged;
        public event EventHandler<int> SelectedIndexChanged;
        public bool ContinueFocusNavigation { get; set; }

        /// <summary>
        /// Only position 0 gives New, and every other index gives Existing. The "new" option must
        /// therefore stay first in both lists built in the Load handler.
        /// </summary>
        public LoginTabCommandEnum.LoginTabCommand GetNextCommand()
        {
            if (captionListBoxControl.SelectedIndex == 0)
            {
                return LoginTabCommandEnum.LoginTabCommand.New;
            }
            return LoginTabCommandEnum.LoginTabCommand.Existing;
        }

        private void LoginUserControl1_Load(object sender, EventArgs e)
        {
            // Any storage type other than File falls to the server branch below.
            if (StorageType == LoginStorageTypeEnum.LoginStorageType.File)
            {
                // Both options get an empty third argument. Their last argument holds a
                // tooltip-style hint, and a line break separates its two sentences.
                captionListBoxControl.SetDataSource(new List<MenuOption>()
                {
                    new MenuOption(LoginMenuOptionEnum.NewProject,
                        this.FirstOption,
                        string.Empty,
                        Properties.Resources.file_repository_add_64,
                        $"Choose a local directory to create the Brivitro file in.{Environment.NewLine}Working on network locations or a OneDrive folders may cause performance issues." ),

                    new MenuOption(LoginMenuOptionEnum.OpenProject,
                        this.SecondOption,
                        string.Empty,
                        Properties.Resources.file_repository_connect_64,
                        $"Choose a Brivitro file to open.{Environment.NewLine}If the file is stored on a network drive, to avoid performance issues create a copy on a local disk first." )
                });
            }
            else
            {
                // The server options follow the same order as the file options, create first and
                // connect second, which keeps GetNextCommand correct.
                captionListBoxControl.SetDataSource(new List<MenuOption>()
                {
                    new MenuOption(LoginMenuOptionEnum.CreateRepository,
                        this.FirstOption,
                        string.Empty,
                        Properties.Resources.server_repository_add_64,
                        $"Create a new repository database on an SQL Server instance.{Environment.NewLine}Repository can also be <href=https://vendor.example/docs/creating-server-repository-manually?utm_source=App&utm_medium=App>created manually</href> with DDL scripts." ),

                    new MenuOption(LoginMenuOptionEnum.ConnectToRepository,
                        this.SecondOption,
                        string.Empty,
                        Properties.Resources.server_repository_connect_64,
                        $"Choose this option if you already have access to Brivitro repository.{Environment.NewLine}This is not an option to connect to the database you want to document!" )
                });
            }
        }

        private void captionListBoxControl_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Ignores right and middle double-clicks, so only a left double-click raises
            // OptionDoubleClick.
            if (e.Button != MouseButtons.Left)
                return;

            OptionDoubleClick?.Invoke();
        }

        private void captionListBoxControl1_MouseClick(object sender, MouseEventArgs e)
        {
            // Only ever reports true here. Nothing in this class sends false to disable Next
            // again.
            if(e.Button == MouseButtons.Left)
                AllowNextChanged?.Invoke(this, new BoolEventArgs(true));
        }

        public void TabActivated()
        {
            // Re-announces the current selection so the host can update its buttons when the user
            // comes back to this page. It does this even if the selection has not changed.
            SelectedIndexChanged?.Invoke(this, captionListBoxControl.SelectedIndex);
            Focus(true);
        }

        private void captionListBoxControl_SelectedItemChanged(object sender, EventArgs e)
        {
            SelectedIndexChanged?.Invoke(this, captionListBoxControl.SelectedIndex);
        }

        /// <summary>
        /// Hides the base Focus instead of overriding it, so callers reach this version only
        /// through this type or the interface. It always returns true after activating the list and
        /// selecting its first item if none is selected.
        /// </summary>
        public new bool Focus(bool forward)
        {
            this.ActiveControl = captionListBoxControl;
            captionListBoxControl.SelectFirstIfAnyNotSelected();
            return true;
        }
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Any command key routed through this control sets the flag. This class never sets it
            // back to false.
            ContinueFocusNavigation = true;
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
