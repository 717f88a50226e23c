namespace Brivitro.Web.Installer.Views.SqlServerInstallationDetails
{
    partial class SqlServerInstallationDetailsControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(SqlServerInstallationDetailsControl));
            this.splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(global::Brivitro.CustomControls.BaseWaitForm), true, true, typeof(System.Windows.Forms.UserControl));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.titleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.buttonsLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.backSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.confirmSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.confirmBtnLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.backBtnLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.detailsTablePanel = new DevExpress.Utils.Layout.TablePanel();
            this.passwordInfoPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.serverNameInfoPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.systemAdminDetailsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.installationPathButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.loginTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.confirmPasswordButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.passwordButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.serverNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.confirmPasswordLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.passwordLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.loginLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.installationPathLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.serverNameLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.installationDetailsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.descriptionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsLayoutControl)).BeginInit();
            this.buttonsLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmBtnLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backBtnLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsTablePanel)).BeginInit();
            this.detailsTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordInfoPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameInfoPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.installationPathButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmPasswordButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameTextEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager
            // 
            this.splashScreenManager.ClosingDelay = 500;
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.titleLabelControl, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.buttonsLayoutControl, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.detailsTablePanel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.descriptionLabelControl, 0, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(658, 447);
            this.tableLayoutPanel.TabIndex = 9;
            // 
            // titleLabelControl
            // 
            this.titleLabelControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.titleLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabelControl.Appearance.Options.UseFont = true;
            this.titleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.titleLabelControl.Location = new System.Drawing.Point(16, 68);
            this.titleLabelControl.Margin = new System.Windows.Forms.Padding(16, 8, 16, 0);
            this.titleLabelControl.Name = "titleLabelControl";
            this.titleLabelControl.Size = new System.Drawing.Size(626, 25);
            this.titleLabelControl.TabIndex = 8;
            this.titleLabelControl.Text = "MS SQL Server";
            // 
            // buttonsLayoutControl
            // 
            this.buttonsLayoutControl.AllowCustomization = false;
            this.buttonsLayoutControl.BackColor = System.Drawing.Color.Transparent;
            this.buttonsLayoutControl.Controls.Add(this.backSimpleButton);
            this.buttonsLayoutControl.Controls.Add(this.confirmSimpleButton);
            this.buttonsLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonsLayoutControl.Location = new System.Drawing.Point(3, 410);
            this.buttonsLayoutControl.Name = "buttonsLayoutControl";
            this.buttonsLayoutControl.Root = this.Root;
            this.buttonsLayoutControl.Size = new System.Drawing.Size(652, 34);
            this.buttonsLayoutControl.TabIndex = 12;
            this.buttonsLayoutControl.Text = "layoutControl1";
            // 
            // backSimpleButton
            // 
            this.backSimpleButton.Location = new System.Drawing.Point(464, 2);
            this.backSimpleButton.MaximumSize = new System.Drawing.Size(78, 30);
            this.backSimpleButton.MinimumSize = new System.Drawing.Size(78, 30);
            this.backSimpleButton.Name = "backSimpleButton";
            this.backSimpleButton.Size = new System.Drawing.Size(78, 30);
            this.backSimpleButton.StyleController = this.buttonsLayoutControl;
            this.backSimpleButton.TabIndex = 5;
            this.backSimpleButton.Text = "Back";
            this.backSimpleButton.Click += new System.EventHandler(this.backSimpleButton_Click);
            // 
            // confirmSimpleButton
            // 
            this.confirmSimpleButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.confirmSimpleButton.Appearance.Options.UseFont = true;
            this.confirmSimpleButton.Location = new System.Drawing.Point(558, 2);
            this.confirmSimpleButton.MaximumSize = new System.Drawing.Size(78, 30);
            this.confirmSimpleButton.MinimumSize = new System.Drawing.Size(78, 30);
            this.confirmSimpleButton.Name = "confirmSimpleButton";
            this.confirmSimpleButton.Size = new System.Drawing.Size(78, 30);
            this.confirmSimpleButton.StyleController = this.buttonsLayoutControl;
            this.confirmSimpleButton.TabIndex = 4;
            this.confirmSimpleButton.Text = "Confirm";
            this.confirmSimpleButton.Click += new System.EventHandler(this.confirmSimpleButton_Click);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.confirmBtnLayoutControlItem,
            this.emptySpaceItem,
            this.backBtnLayoutControlItem});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(652, 34);
            this.Root.TextVisible = false;
            // 
            // confirmBtnLayoutControlItem
            // 
            this.confirmBtnLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.confirmBtnLayoutControlItem.Control = this.confirmSimpleButton;
            this.confirmBtnLayoutControlItem.Location = new System.Drawing.Point(558, 0);
            this.confirmBtnLayoutControlItem.Name = "confirmBtnLayoutControlItem";
            this.confirmBtnLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 16, 0, 0);
            this.confirmBtnLayoutControlItem.Size = new System.Drawing.Size(94, 34);
            this.confirmBtnLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.confirmBtnLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new System.Drawing.Size(464, 34);
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // backBtnLayoutControlItem
            // 
            this.backBtnLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.backBtnLayoutControlItem.Control = this.backSimpleButton;
            this.backBtnLayoutControlItem.Location = new System.Drawing.Point(464, 0);
            this.backBtnLayoutControlItem.Name = "backBtnLayoutControlItem";
            this.backBtnLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 16, 0, 0);
            this.backBtnLayoutControlItem.Size = new System.Drawing.Size(94, 34);
            this.backBtnLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.backBtnLayoutControlItem.TextVisible = false;
            // 
            // detailsTablePanel
            // 
            this.detailsTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 130F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 300F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F)});
            this.detailsTablePanel.Controls.Add(this.passwordInfoPictureEdit);
            this.detailsTablePanel.Controls.Add(this.serverNameInfoPictureEdit);
            this.detailsTablePanel.Controls.Add(this.systemAdminDetailsLabelControl);
            this.detailsTablePanel.Controls.Add(this.installationPathButtonEdit);
            this.detailsTablePanel.Controls.Add(this.loginTextEdit);
            this.detailsTablePanel.Controls.Add(this.confirmPasswordButtonEdit);
            this.detailsTablePanel.Controls.Add(this.passwordButtonEdit);
            this.detailsTablePanel.Controls.Add(this.serverNameTextEdit);
            this.detailsTablePanel.Controls.Add(this.confirmPasswordLabelControl);
            this.detailsTablePanel.Controls.Add(this.passwordLabelControl);
            this.detailsTablePanel.Controls.Add(this.loginLabelControl);
            this.detailsTablePanel.Controls.Add(this.installationPathLabelControl);
            this.detailsTablePanel.Controls.Add(this.serverNameLabelControl);
            this.detailsTablePanel.Controls.Add(this.installationDetailsLabelControl);
            this.detailsTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailsTablePanel.Location = new System.Drawing.Point(3, 176);
            this.detailsTablePanel.Name = "detailsTablePanel";
            this.detailsTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 10F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.detailsTablePanel.Size = new System.Drawing.Size(652, 228);
            this.detailsTablePanel.TabIndex = 14;
            this.detailsTablePanel.UseSkinIndents = true;
            // 
            // passwordInfoPictureEdit
            // 
            this.detailsTablePanel.SetColumn(this.passwordInfoPictureEdit, 1);
            this.passwordInfoPictureEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.passwordInfoPictureEdit.EditValue = global::Brivitro.Web.Installer.Properties.Resources.question_16;
            this.passwordInfoPictureEdit.Location = new System.Drawing.Point(143, 128);
            this.passwordInfoPictureEdit.Name = "passwordInfoPictureEdit";
            this.passwordInfoPictureEdit.Properties.AllowFocused = false;
            this.passwordInfoPictureEdit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.passwordInfoPictureEdit.Properties.AllowScrollOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.passwordInfoPictureEdit.Properties.AllowZoom = DevExpress.Utils.DefaultBoolean.False;
            this.passwordInfoPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.passwordInfoPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.passwordInfoPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.passwordInfoPictureEdit.Properties.ShowMenu = false;
            this.detailsTablePanel.SetRow(this.passwordInfoPictureEdit, 6);
            this.passwordInfoPictureEdit.Size = new System.Drawing.Size(22, 20);
            this.passwordInfoPictureEdit.TabIndex = 16;
            this.passwordInfoPictureEdit.ToolTip = resources.GetString("passwordInfoPictureEdit.ToolTip");
            this.passwordInfoPictureEdit.ToolTipController = this.toolTipController;
            // 
            // toolTipController
            // 
            this.toolTipController.AllowHtmlText = true;
            this.toolTipController.Appearance.Options.UseTextOptions = true;
            this.toolTipController.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Show;
            this.toolTipController.KeepWhileHovered = true;
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.toolTipController_HyperlinkClick);
            // 
            // serverNameInfoPictureEdit
            // 
            this.detailsTablePanel.SetColumn(this.serverNameInfoPictureEdit, 1);
            this.serverNameInfoPictureEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverNameInfoPictureEdit.EditValue = global::Brivitro.Web.Installer.Properties.Resources.question_16;
            this.serverNameInfoPictureEdit.Location = new System.Drawing.Point(143, 29);
            this.serverNameInfoPictureEdit.Name = "serverNameInfoPictureEdit";
            this.serverNameInfoPictureEdit.Properties.AllowFocused = false;
            this.serverNameInfoPictureEdit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.serverNameInfoPictureEdit.Properties.AllowScrollOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.serverNameInfoPictureEdit.Properties.AllowZoom = DevExpress.Utils.DefaultBoolean.False;
            this.serverNameInfoPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.serverNameInfoPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.serverNameInfoPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.serverNameInfoPictureEdit.Properties.ShowMenu = false;
            this.detailsTablePanel.SetRow(this.serverNameInfoPictureEdit, 1);
            this.serverNameInfoPictureEdit.Size = new System.Drawing.Size(22, 20);
            this.serverNameInfoPictureEdit.TabIndex = 15;
            this.serverNameInfoPictureEdit.ToolTip = resources.GetString("serverNameInfoPictureEdit.ToolTip");
            this.serverNameInfoPictureEdit.ToolTipController = this.toolTipController;
            // 
            // systemAdminDetailsLabelControl
            // 
            this.systemAdminDetailsLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.systemAdminDetailsLabelControl.Appearance.Options.UseFont = true;
            this.detailsTablePanel.SetColumn(this.systemAdminDetailsLabelControl, 0);
            this.systemAdminDetailsLabelControl.Location = new System.Drawing.Point(13, 87);
            this.systemAdminDetailsLabelControl.Name = "systemAdminDetailsLabelControl";
            this.detailsTablePanel.SetRow(this.systemAdminDetailsLabelControl, 4);
            this.systemAdminDetailsLabelControl.Size = new System.Drawing.Size(125, 13);
            this.systemAdminDetailsLabelControl.TabIndex = 13;
            this.systemAdminDetailsLabelControl.Text = "System Administrator";
            // 
            // installationPathButtonEdit
            // 
            this.detailsTablePanel.SetColumn(this.installationPathButtonEdit, 2);
            this.installationPathButtonEdit.Location = new System.Drawing.Point(169, 53);
            this.installationPathButtonEdit.Name = "installationPathButtonEdit";
            this.installationPathButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.detailsTablePanel.SetRow(this.installationPathButtonEdit, 2);
            this.installationPathButtonEdit.Size = new System.Drawing.Size(296, 20);
            this.installationPathButtonEdit.TabIndex = 12;
            this.installationPathButtonEdit.ToolTipController = this.toolTipController;
            this.installationPathButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.installationPathButtonEdit_ButtonClick);
            // 
            // loginTextEdit
            // 
            this.detailsTablePanel.SetColumn(this.loginTextEdit, 2);
            this.loginTextEdit.EditValue = "sa";
            this.loginTextEdit.Enabled = false;
            this.loginTextEdit.Location = new System.Drawing.Point(169, 104);
            this.loginTextEdit.Name = "loginTextEdit";
            this.loginTextEdit.Properties.ReadOnly = true;
            this.detailsTablePanel.SetRow(this.loginTextEdit, 5);
            this.loginTextEdit.Size = new System.Drawing.Size(296, 20);
            this.loginTextEdit.TabIndex = 11;
            this.loginTextEdit.ToolTipController = this.toolTipController;
            // 
            // confirmPasswordButtonEdit
            // 
            this.detailsTablePanel.SetColumn(this.confirmPasswordButtonEdit, 2);
            this.confirmPasswordButtonEdit.Location = new System.Drawing.Point(169, 152);
            this.confirmPasswordButtonEdit.Name = "confirmPasswordButtonEdit";
            this.confirmPasswordButtonEdit.Properties.MaxLength = 128;
            this.confirmPasswordButtonEdit.Properties.UseSystemPasswordChar = true;
            this.detailsTablePanel.SetRow(this.confirmPasswordButtonEdit, 7);
            this.confirmPasswordButtonEdit.Size = new System.Drawing.Size(296, 20);
            this.confirmPasswordButtonEdit.TabIndex = 10;
            this.confirmPasswordButtonEdit.ToolTipController = this.toolTipController;
            // 
            // passwordButtonEdit
            // 
            this.detailsTablePanel.SetColumn(this.passwordButtonEdit, 2);
            this.passwordButtonEdit.Location = new System.Drawing.Point(169, 128);
            this.passwordButtonEdit.Name = "passwordButtonEdit";
            this.passwordButtonEdit.Properties.MaxLength = 128;
            this.passwordButtonEdit.Properties.UseSystemPasswordChar = true;
            this.detailsTablePanel.SetRow(this.passwordButtonEdit, 6);
            this.passwordButtonEdit.Size = new System.Drawing.Size(296, 20);
            this.passwordButtonEdit.TabIndex = 9;
            this.passwordButtonEdit.ToolTipController = this.toolTipController;
            // 
            // serverNameTextEdit
            // 
            this.detailsTablePanel.SetColumn(this.serverNameTextEdit, 2);
            this.serverNameTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverNameTextEdit.Location = new System.Drawing.Point(169, 29);
            this.serverNameTextEdit.Name = "serverNameTextEdit";
            this.serverNameTextEdit.Properties.MaxLength = 16;
            this.detailsTablePanel.SetRow(this.serverNameTextEdit, 1);
            this.serverNameTextEdit.Size = new System.Drawing.Size(296, 20);
            this.serverNameTextEdit.TabIndex = 8;
            this.serverNameTextEdit.ToolTipController = this.toolTipController;
            // 
            // confirmPasswordLabelControl
            // 
            this.detailsTablePanel.SetColumn(this.confirmPasswordLabelControl, 0);
            this.confirmPasswordLabelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.confirmPasswordLabelControl.Location = new System.Drawing.Point(13, 152);
            this.confirmPasswordLabelControl.Name = "confirmPasswordLabelControl";
            this.detailsTablePanel.SetRow(this.confirmPasswordLabelControl, 7);
            this.confirmPasswordLabelControl.Size = new System.Drawing.Size(126, 20);
            this.confirmPasswordLabelControl.TabIndex = 7;
            this.confirmPasswordLabelControl.Text = "Confirm password:";
            // 
            // passwordLabelControl
            // 
            this.detailsTablePanel.SetColumn(this.passwordLabelControl, 0);
            this.passwordLabelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.passwordLabelControl.Location = new System.Drawing.Point(13, 128);
            this.passwordLabelControl.Name = "passwordLabelControl";
            this.detailsTablePanel.SetRow(this.passwordLabelControl, 6);
            this.passwordLabelControl.Size = new System.Drawing.Size(126, 20);
            this.passwordLabelControl.TabIndex = 6;
            this.passwordLabelControl.Text = "Password:";
            // 
            // loginLabelControl
            // 
            this.detailsTablePanel.SetColumn(this.loginLabelControl, 0);
            this.loginLabelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginLabelControl.Location = new System.Drawing.Point(13, 104);
            this.loginLabelControl.Name = "loginLabelControl";
            this.detailsTablePanel.SetRow(this.loginLabelControl, 5);
            this.loginLabelControl.Size = new System.Drawing.Size(126, 20);
            this.loginLabelControl.TabIndex = 5;
            this.loginLabelControl.Text = "Login:";
            this.loginLabelControl.ToolTipController = this.toolTipController;
            // 
            // installationPathLabelControl
            // 
            this.detailsTablePanel.SetColumn(this.installationPathLabelControl, 0);
            this.installationPathLabelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.installationPathLabelControl.Location = new System.Drawing.Point(13, 53);
            this.installationPathLabelControl.Name = "installationPathLabelControl";
            this.detailsTablePanel.SetRow(this.installationPathLabelControl, 2);
            this.installationPathLabelControl.Size = new System.Drawing.Size(126, 20);
            this.installationPathLabelControl.TabIndex = 2;
            this.installationPathLabelControl.Text = "Installation path:";
            // 
            // serverNameLabelControl
            // 
            this.detailsTablePanel.SetColumn(this.serverNameLabelControl, 0);
            this.serverNameLabelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serverNameLabelControl.Location = new System.Drawing.Point(13, 29);
            this.serverNameLabelControl.Name = "serverNameLabelControl";
            this.detailsTablePanel.SetRow(this.serverNameLabelControl, 1);
            this.serverNameLabelControl.Size = new System.Drawing.Size(126, 20);
            this.serverNameLabelControl.TabIndex = 1;
            this.serverNameLabelControl.Text = "Server name:";
            // 
            // installationDetailsLabelControl
            // 
            this.installationDetailsLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.installationDetailsLabelControl.Appearance.Options.UseFont = true;
            this.detailsTablePanel.SetColumn(this.installationDetailsLabelControl, 0);
            this.installationDetailsLabelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.installationDetailsLabelControl.Location = new System.Drawing.Point(13, 12);
            this.installationDetailsLabelControl.Name = "installationDetailsLabelControl";
            this.detailsTablePanel.SetRow(this.installationDetailsLabelControl, 0);
            this.installationDetailsLabelControl.Size = new System.Drawing.Size(126, 13);
            this.installationDetailsLabelControl.TabIndex = 0;
            this.installationDetailsLabelControl.Text = "Installation details";
            // 
            // descriptionLabelControl
            // 
            this.descriptionLabelControl.AllowHtmlString = true;
            this.descriptionLabelControl.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.descriptionLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descriptionLabelControl.Appearance.Options.UseFont = true;
            this.descriptionLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.descriptionLabelControl.Location = new System.Drawing.Point(16, 101);
            this.descriptionLabelControl.Margin = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.descriptionLabelControl.Name = "descriptionLabelControl";
            this.descriptionLabelControl.Size = new System.Drawing.Size(626, 64);
            this.descriptionLabelControl.TabIndex = 9;
            this.descriptionLabelControl.Text = resources.GetString("descriptionLabelControl.Text");
            // 
            // SqlServerInstallationDetailsControl
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "SqlServerInstallationDetailsControl";
            this.Size = new System.Drawing.Size(658, 447);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsLayoutControl)).EndInit();
            this.buttonsLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmBtnLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backBtnLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsTablePanel)).EndInit();
            this.detailsTablePanel.ResumeLayout(false);
            this.detailsTablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.passwordInfoPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameInfoPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.installationPathButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.confirmPasswordButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameTextEdit.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private DevExpress.XtraEditors.LabelControl titleLabelControl;
        private DevExpress.XtraEditors.LabelControl descriptionLabelControl;
        private DevExpress.Utils.ToolTipController toolTipController;
        private Brivitro.CustomControls.NonCustomizableLayoutControl buttonsLayoutControl;
        private DevExpress.XtraEditors.SimpleButton backSimpleButton;
        private DevExpress.XtraEditors.SimpleButton confirmSimpleButton;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem confirmBtnLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem backBtnLayoutControlItem;
        private DevExpress.Utils.Layout.TablePanel detailsTablePanel;
        private DevExpress.XtraEditors.ButtonEdit installationPathButtonEdit;
        private DevExpress.XtraEditors.TextEdit loginTextEdit;
        private DevExpress.XtraEditors.ButtonEdit confirmPasswordButtonEdit;
        private DevExpress.XtraEditors.ButtonEdit passwordButtonEdit;
        private DevExpress.XtraEditors.TextEdit serverNameTextEdit;
        private DevExpress.XtraEditors.LabelControl confirmPasswordLabelControl;
        private DevExpress.XtraEditors.LabelControl passwordLabelControl;
        private DevExpress.XtraEditors.LabelControl loginLabelControl;
        private DevExpress.XtraEditors.LabelControl installationPathLabelControl;
        private DevExpress.XtraEditors.LabelControl serverNameLabelControl;
        private DevExpress.XtraEditors.LabelControl installationDetailsLabelControl;
        private DevExpress.XtraEditors.LabelControl systemAdminDetailsLabelControl;
        private DevExpress.XtraEditors.PictureEdit passwordInfoPictureEdit;
        private DevExpress.XtraEditors.PictureEdit serverNameInfoPictureEdit;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;
    }
}
