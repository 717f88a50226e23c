using ValbeRio.UserControls;

namespace ValbeRio.RepositoryCreator
{
    public partial class RepositoryCreatorControl
    {
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RepositoryCreatorControl));
            this.xtraTabControl = new RepositoryCreatorXtraTabControl();
            this.welcomeXtraTabPage = new RepositoryCreatorXtraTabPage();
            this.loginLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.authenticationLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.windowsAuthenticationLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.passwordCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.connectionModeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.connectionModeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.passwordLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.loginLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.databaseLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.hostLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.loginHelpPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.customToolTipController = new ValbeRio.UserControls.ToolTipControllerUserControl(this.components);
            this.databaseHelpPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.hostHelpPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.connectMessageLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.databaseTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.loginTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.hostTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.portLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.portTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.portPictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.defaultPortLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.loginLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.hostTextLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginTextLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordTextLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.connectMessageLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.hostHelpLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginHelpLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.hostLabelLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginLabelLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordLablelLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseLabelLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseHelpLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseTextLoginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.connectionModeLookUpEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.connectionModeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.hostLabelLoginLayoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.hostTextLoginLayoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseHelpLoginLayoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem16 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem8 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem9 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem10 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem11 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem12 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem13 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem14 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.windowsAuthenticationLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.authenticationLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.upgradeXtraTabPage = new RepositoryCreatorXtraTabPage();
            this.upgradeLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.refreshButton = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.upgradeGrid = new DevExpress.XtraGrid.GridControl();
            this.upgradeGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.hostUpgradeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.loginUpgradeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.applicationUpgradeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.upgradeMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.messageUpgradeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.gridUpgradeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.refreshUpgradeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.message2UpgradeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.message3UpgradeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem16 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.progressXtraTabPage = new RepositoryCreatorXtraTabPage();
            this.progressLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.progressBarControl = new DevExpress.XtraEditors.ProgressBarControl();
            this.progressLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.progressBarProgressLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem17 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.errorXtraTabPage = new RepositoryCreatorXtraTabPage();
            this.errorLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.exceptionsTextBox = new DevExpress.XtraEditors.MemoEdit();
            this.scriptMessageLabel = new DevExpress.XtraEditors.LabelControl();
            this.errorLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.messageErrorLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.exceptionsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.completionXtraTabPage = new RepositoryCreatorXtraTabPage();
            this.scriptBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.mainLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.subCaptionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.captionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.captionLabelControlLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem15 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.welcomeXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControl)).BeginInit();
            this.loginLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginHelpPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseHelpPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostHelpPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portPictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectMessageLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostHelpLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginHelpLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostLabelLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLabelLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLablelLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLabelLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseHelpLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextLoginLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLookUpEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostLabelLoginLayoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextLoginLayoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseHelpLoginLayoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsAuthenticationLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationLayoutControlItem)).BeginInit();
            this.upgradeXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upgradeLayoutControl)).BeginInit();
            this.upgradeLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.upgradeGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upgradeGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageUpgradeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUpgradeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshUpgradeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.message2UpgradeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.message3UpgradeLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).BeginInit();
            this.progressXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutControl)).BeginInit();
            this.progressLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarProgressLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem17)).BeginInit();
            this.errorXtraTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorLayoutControl)).BeginInit();
            this.errorLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageErrorLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionLabelControlLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl
            // 
            this.xtraTabControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl.BorderStylePage = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTabControl.Location = new System.Drawing.Point(0, 75);
            this.xtraTabControl.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.welcomeXtraTabPage;
            this.xtraTabControl.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.xtraTabControl.Size = new System.Drawing.Size(610, 447);
            this.xtraTabControl.TabIndex = 0;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.welcomeXtraTabPage,
            this.upgradeXtraTabPage,
            this.progressXtraTabPage,
            this.errorXtraTabPage,
            this.completionXtraTabPage});
            this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl_SelectedPageChanged);
            // 
            // welcomeXtraTabPage
            // 
            this.welcomeXtraTabPage.CaptionText = "Test";
            this.welcomeXtraTabPage.Controls.Add(this.loginLayoutControl);
            this.welcomeXtraTabPage.Name = "welcomeXtraTabPage";
            this.welcomeXtraTabPage.Size = new System.Drawing.Size(608, 418);
            this.welcomeXtraTabPage.SubCaptionText = "This option requires SQL Server instance. If you don’t have it, <href=create_new_f" +
                "ile>create new file repository</href>.";
            this.welcomeXtraTabPage.Text = "welcome";
            // 
            // loginLayoutControl
            // 
            this.loginLayoutControl.AllowCustomization = false;
            this.loginLayoutControl.Controls.Add(this.authenticationLookUpEdit);
            this.loginLayoutControl.Controls.Add(this.windowsAuthenticationLabelControl);
            this.loginLayoutControl.Controls.Add(this.passwordCheckEdit);
            this.loginLayoutControl.Controls.Add(this.connectionModeLabelControl);
            this.loginLayoutControl.Controls.Add(this.connectionModeLookUpEdit);
            this.loginLayoutControl.Controls.Add(this.labelControl2);
            this.loginLayoutControl.Controls.Add(this.passwordLabelControl);
            this.loginLayoutControl.Controls.Add(this.loginLabelControl);
            this.loginLayoutControl.Controls.Add(this.databaseLabelControl);
            this.loginLayoutControl.Controls.Add(this.hostLabelControl);
            this.loginLayoutControl.Controls.Add(this.loginHelpPictureEdit);
            this.loginLayoutControl.Controls.Add(this.databaseHelpPictureEdit);
            this.loginLayoutControl.Controls.Add(this.hostHelpPictureEdit);
            this.loginLayoutControl.Controls.Add(this.connectMessageLabelControl);
            this.loginLayoutControl.Controls.Add(this.databaseTextEdit);
            this.loginLayoutControl.Controls.Add(this.passwordTextEdit);
            this.loginLayoutControl.Controls.Add(this.loginTextEdit);
            this.loginLayoutControl.Controls.Add(this.hostTextEdit);
            this.loginLayoutControl.Controls.Add(this.portLabelControl);
            this.loginLayoutControl.Controls.Add(this.portTextEdit);
            this.loginLayoutControl.Controls.Add(this.portPictureEdit);
            this.loginLayoutControl.Controls.Add(this.defaultPortLabelControl);
            this.loginLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loginLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.loginLayoutControl.Name = "loginLayoutControl";
            this.loginLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2759, 369, 728, 644);
            this.loginLayoutControl.Root = this.loginLayoutControlGroup;
            this.loginLayoutControl.Size = new System.Drawing.Size(608, 418);
            this.loginLayoutControl.TabIndex = 2;
            this.loginLayoutControl.Text = "layoutControl1";
            // 
            // authenticationLookUpEdit
            // 
            this.authenticationLookUpEdit.Location = new System.Drawing.Point(155, 97);
            this.authenticationLookUpEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.authenticationLookUpEdit.MinimumSize = new System.Drawing.Size(300, 20);
            this.authenticationLookUpEdit.Name = "authenticationLookUpEdit";
            this.authenticationLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.authenticationLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("type", "Type")});
            this.authenticationLookUpEdit.Properties.DisplayMember = "type";
            this.authenticationLookUpEdit.Properties.ShowFooter = false;
            this.authenticationLookUpEdit.Properties.ShowHeader = false;
            this.authenticationLookUpEdit.Properties.ShowLines = false;
            this.authenticationLookUpEdit.Properties.ValueMember = "id";
            this.authenticationLookUpEdit.Size = new System.Drawing.Size(300, 20);
            this.authenticationLookUpEdit.StyleController = this.loginLayoutControl;
            this.authenticationLookUpEdit.TabIndex = 31;
            this.authenticationLookUpEdit.EditValueChanged += new System.EventHandler(this.authenticationLookUpEdit_EditValueChanged);
            // 
            // windowsAuthenticationLabelControl
            // 
            this.windowsAuthenticationLabelControl.Location = new System.Drawing.Point(2, 97);
            this.windowsAuthenticationLabelControl.Name = "windowsAuthenticationLabelControl";
            this.windowsAuthenticationLabelControl.Size = new System.Drawing.Size(121, 26);
            this.windowsAuthenticationLabelControl.StyleController = this.loginLayoutControl;
            this.windowsAuthenticationLabelControl.TabIndex = 30;
            this.windowsAuthenticationLabelControl.Text = "Authentication type: ";
            // 
            // passwordCheckEdit
            // 
            this.passwordCheckEdit.Location = new System.Drawing.Point(155, 190);
            this.passwordCheckEdit.MaximumSize = new System.Drawing.Size(100, 0);
            this.passwordCheckEdit.Name = "passwordCheckEdit";
            this.passwordCheckEdit.Properties.Caption = "Save password";
            this.passwordCheckEdit.Size = new System.Drawing.Size(100, 20);
            this.passwordCheckEdit.StyleController = this.loginLayoutControl;
            this.passwordCheckEdit.TabIndex = 29;
            this.passwordCheckEdit.CheckedChanged += new System.EventHandler(this.passwordCheckEdit_CheckedChanged);
            // 
            // connectionModeLabelControl
            // 
            this.connectionModeLabelControl.Location = new System.Drawing.Point(2, 232);
            this.connectionModeLabelControl.Name = "connectionModeLabelControl";
            this.connectionModeLabelControl.Size = new System.Drawing.Size(121, 26);
            this.connectionModeLabelControl.StyleController = this.loginLayoutControl;
            this.connectionModeLabelControl.TabIndex = 24;
            this.connectionModeLabelControl.Text = "Connection mode:";
            // 
            // connectionModeLookUpEdit
            // 
            this.connectionModeLookUpEdit.Location = new System.Drawing.Point(155, 235);
            this.connectionModeLookUpEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.connectionModeLookUpEdit.MinimumSize = new System.Drawing.Size(300, 20);
            this.connectionModeLookUpEdit.Name = "connectionModeLookUpEdit";
            this.connectionModeLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.connectionModeLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("name", "Name")});
            this.connectionModeLookUpEdit.Properties.DisplayMember = "name";
            this.connectionModeLookUpEdit.Properties.ShowFooter = false;
            this.connectionModeLookUpEdit.Properties.ShowHeader = false;
            this.connectionModeLookUpEdit.Properties.ShowLines = false;
            this.connectionModeLookUpEdit.Properties.ValueMember = "id";
            this.connectionModeLookUpEdit.Size = new System.Drawing.Size(300, 20);
            this.connectionModeLookUpEdit.StyleController = this.loginLayoutControl;
            this.connectionModeLookUpEdit.TabIndex = 6;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.labelControl2.Location = new System.Drawing.Point(0, 280);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(89, 13);
            this.labelControl2.StyleController = this.loginLayoutControl;
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "Database name";
            // 
            // passwordLabelControl
            // 
            this.passwordLabelControl.Location = new System.Drawing.Point(2, 157);
            this.passwordLabelControl.Name = "passwordLabelControl";
            this.passwordLabelControl.Size = new System.Drawing.Size(121, 26);
            this.passwordLabelControl.StyleController = this.loginLayoutControl;
            this.passwordLabelControl.TabIndex = 23;
            this.passwordLabelControl.Text = "Password:";
            // 
            // loginLabelControl
            // 
            this.loginLabelControl.Location = new System.Drawing.Point(2, 133);
            this.loginLabelControl.MaximumSize = new System.Drawing.Size(95, 0);
            this.loginLabelControl.MinimumSize = new System.Drawing.Size(95, 0);
            this.loginLabelControl.Name = "loginLabelControl";
            this.loginLabelControl.Size = new System.Drawing.Size(95, 13);
            this.loginLabelControl.StyleController = this.loginLayoutControl;
            this.loginLabelControl.TabIndex = 22;
            this.loginLabelControl.Text = "Login:";
            // 
            // databaseLabelControl
            // 
            this.databaseLabelControl.Location = new System.Drawing.Point(2, 297);
            this.databaseLabelControl.Name = "databaseLabelControl";
            this.databaseLabelControl.Size = new System.Drawing.Size(121, 26);
            this.databaseLabelControl.StyleController = this.loginLayoutControl;
            this.databaseLabelControl.TabIndex = 21;
            this.databaseLabelControl.Text = "Database:";
            // 
            // hostLabelControl
            // 
            this.hostLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.hostLabelControl.Location = new System.Drawing.Point(2, 28);
            this.hostLabelControl.Name = "hostLabelControl";
            this.hostLabelControl.Size = new System.Drawing.Size(121, 13);
            this.hostLabelControl.StyleController = this.loginLayoutControl;
            this.hostLabelControl.TabIndex = 20;
            this.hostLabelControl.Text = "Server name:";
            // 
            // loginHelpPictureEdit
            // 
            this.loginHelpPictureEdit.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.loginHelpPictureEdit.EditValue = global::ValbeRio.Properties.Resources.question_16;
            this.loginHelpPictureEdit.Location = new System.Drawing.Point(127, 127);
            this.loginHelpPictureEdit.Name = "loginHelpPictureEdit";
            this.loginHelpPictureEdit.Properties.AllowFocused = false;
            this.loginHelpPictureEdit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.loginHelpPictureEdit.Properties.AllowScrollOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.loginHelpPictureEdit.Properties.AllowZoomOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.loginHelpPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.loginHelpPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.loginHelpPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.loginHelpPictureEdit.Properties.ShowMenu = false;
            this.loginHelpPictureEdit.Size = new System.Drawing.Size(24, 26);
            this.loginHelpPictureEdit.StyleController = this.loginLayoutControl;
            this.loginHelpPictureEdit.TabIndex = 19;
            this.loginHelpPictureEdit.ToolTip = "To create repository please use account with <b>CREATE ANY DATABASE</b> permissio" +
                "n on the server.\r\nTo upgrade repository please use account with <b>dbo</b> role i" +
                "n the database";
            this.loginHelpPictureEdit.ToolTipController = this.customToolTipController;
            // 
            // customToolTipController
            // 
            this.customToolTipController.AllowHtmlText = true;
            this.customToolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.customToolTipController.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.customToolTipController_HyperlinkClick);
            // 
            // databaseHelpPictureEdit
            // 
            this.databaseHelpPictureEdit.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.databaseHelpPictureEdit.EditValue = global::ValbeRio.Properties.Resources.question_16;
            this.databaseHelpPictureEdit.Location = new System.Drawing.Point(127, 297);
            this.databaseHelpPictureEdit.Name = "databaseHelpPictureEdit";
            this.databaseHelpPictureEdit.Properties.AllowFocused = false;
            this.databaseHelpPictureEdit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.databaseHelpPictureEdit.Properties.AllowScrollOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.databaseHelpPictureEdit.Properties.AllowZoomOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.databaseHelpPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.databaseHelpPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.databaseHelpPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.databaseHelpPictureEdit.Properties.ShowMenu = false;
            this.databaseHelpPictureEdit.Size = new System.Drawing.Size(24, 22);
            this.databaseHelpPictureEdit.StyleController = this.loginLayoutControl;
            toolTipItem1.Text = "Enter repository database name (default is \"brivitro\")";
            superToolTip1.Items.Add(toolTipItem1);
            this.databaseHelpPictureEdit.SuperTip = superToolTip1;
            this.databaseHelpPictureEdit.TabIndex = 18;
            this.databaseHelpPictureEdit.ToolTip = "Name of the database that will serve as Brivitro repository.\r\n";
            this.databaseHelpPictureEdit.ToolTipController = this.customToolTipController;
            // 
            // hostHelpPictureEdit
            // 
            this.hostHelpPictureEdit.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.hostHelpPictureEdit.EditValue = global::ValbeRio.Properties.Resources.question_16;
            this.hostHelpPictureEdit.Location = new System.Drawing.Point(127, 22);
            this.hostHelpPictureEdit.Name = "hostHelpPictureEdit";
            this.hostHelpPictureEdit.Properties.AllowFocused = false;
            this.hostHelpPictureEdit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.hostHelpPictureEdit.Properties.AllowScrollOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.hostHelpPictureEdit.Properties.AllowZoomOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.hostHelpPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.hostHelpPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.hostHelpPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.hostHelpPictureEdit.Properties.ShowMenu = false;
            this.hostHelpPictureEdit.Size = new System.Drawing.Size(24, 22);
            this.hostHelpPictureEdit.StyleController = this.loginLayoutControl;
            this.hostHelpPictureEdit.TabIndex = 17;
            this.hostHelpPictureEdit.ToolTip = "Enter host name of your SQL Server.\r\n<b>Note: </b>If you don\'t have an SQL Server" +
                " instance, either install free SQL Server Express or go back and use file reposi" +
                "tory.";
            this.hostHelpPictureEdit.ToolTipController = this.customToolTipController;
            // 
            // connectMessageLabelControl
            // 
            this.connectMessageLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.connectMessageLabelControl.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.connectMessageLabelControl.Appearance.Options.UseFont = true;
            this.connectMessageLabelControl.Appearance.Options.UseForeColor = true;
            this.connectMessageLabelControl.Location = new System.Drawing.Point(0, 5);
            this.connectMessageLabelControl.Name = "connectMessageLabelControl";
            this.connectMessageLabelControl.Size = new System.Drawing.Size(104, 13);
            this.connectMessageLabelControl.StyleController = this.loginLayoutControl;
            this.connectMessageLabelControl.TabIndex = 16;
            this.connectMessageLabelControl.Text = "Connection details";
            // 
            // databaseTextEdit
            // 
            this.databaseTextEdit.EditValue = "brivitro";
            this.databaseTextEdit.Location = new System.Drawing.Point(155, 300);
            this.databaseTextEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.databaseTextEdit.MinimumSize = new System.Drawing.Size(300, 20);
            this.databaseTextEdit.Name = "databaseTextEdit";
            this.databaseTextEdit.Size = new System.Drawing.Size(300, 20);
            this.databaseTextEdit.StyleController = this.loginLayoutControl;
            this.databaseTextEdit.TabIndex = 1;
            this.databaseTextEdit.EditValueChanged += new System.EventHandler(this.databaseTextEdit_EditValueChanged);
            this.databaseTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.EditValue = "";
            this.passwordTextEdit.Location = new System.Drawing.Point(155, 160);
            this.passwordTextEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.passwordTextEdit.MinimumSize = new System.Drawing.Size(300, 20);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.UseSystemPasswordChar = true;
            this.passwordTextEdit.Size = new System.Drawing.Size(300, 20);
            this.passwordTextEdit.StyleController = this.loginLayoutControl;
            this.passwordTextEdit.TabIndex = 3;
            this.passwordTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // loginTextEdit
            // 
            this.loginTextEdit.EditValue = "";
            this.loginTextEdit.Location = new System.Drawing.Point(155, 130);
            this.loginTextEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.loginTextEdit.MinimumSize = new System.Drawing.Size(300, 20);
            this.loginTextEdit.Name = "loginTextEdit";
            this.loginTextEdit.Size = new System.Drawing.Size(300, 20);
            this.loginTextEdit.StyleController = this.loginLayoutControl;
            this.loginTextEdit.TabIndex = 2;
            this.loginTextEdit.EditValueChanged += new System.EventHandler(this.loginTextEdit_EditValueChanged);
            this.loginTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // hostTextEdit
            // 
            this.hostTextEdit.EditValue = "";
            this.hostTextEdit.Location = new System.Drawing.Point(155, 25);
            this.hostTextEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.hostTextEdit.MinimumSize = new System.Drawing.Size(237, 20);
            this.hostTextEdit.Name = "hostTextEdit";
            this.hostTextEdit.Size = new System.Drawing.Size(300, 20);
            this.hostTextEdit.StyleController = this.loginLayoutControl;
            this.hostTextEdit.TabIndex = 0;
            this.hostTextEdit.EditValueChanged += new System.EventHandler(this.hostTextEdit_EditValueChanged);
            this.hostTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
            // 
            // portLabelControl
            // 
            this.portLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.portLabelControl.Location = new System.Drawing.Point(2, 52);
            this.portLabelControl.Name = "portLabelControl";
            this.portLabelControl.Size = new System.Drawing.Size(121, 26);
            this.portLabelControl.StyleController = this.loginLayoutControl;
            this.portLabelControl.TabIndex = 20;
            this.portLabelControl.Text = "Port:";
            // 
            // portTextEdit
            // 
            this.portTextEdit.EditValue = "";
            this.portTextEdit.Location = new System.Drawing.Point(155, 55);
            this.portTextEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.portTextEdit.MinimumSize = new System.Drawing.Size(300, 20);
            this.portTextEdit.Name = "portTextEdit";
            this.portTextEdit.Properties.Mask.EditMask = "\\d+";
            this.portTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.portTextEdit.Properties.Mask.ShowPlaceHolders = false;
            this.portTextEdit.Properties.MaxLength = 5;
            this.portTextEdit.Size = new System.Drawing.Size(300, 20);
            this.portTextEdit.StyleController = this.loginLayoutControl;
            this.portTextEdit.TabIndex = 0;
            this.portTextEdit.EditValueChanged += new System.EventHandler(this.portTextEdit_EditValueChanged);
            // 
            // portPictureEdit
            // 
            this.portPictureEdit.AllowHtmlTextInToolTip = DevExpress.Utils.DefaultBoolean.True;
            this.portPictureEdit.EditValue = global::ValbeRio.Properties.Resources.question_16;
            this.portPictureEdit.Location = new System.Drawing.Point(127, 52);
            this.portPictureEdit.Name = "portPictureEdit";
            this.portPictureEdit.Properties.AllowFocused = false;
            this.portPictureEdit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
            this.portPictureEdit.Properties.AllowScrollOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.portPictureEdit.Properties.AllowZoomOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
            this.portPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.portPictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.portPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.portPictureEdit.Properties.ShowMenu = false;
            this.portPictureEdit.Size = new System.Drawing.Size(24, 22);
            this.portPictureEdit.StyleController = this.loginLayoutControl;
            toolTipItem2.Text = "Port of the database that will serve as Brivitro repository.";
            superToolTip2.Items.Add(toolTipItem2);
            this.portPictureEdit.SuperTip = superToolTip2;
            this.portPictureEdit.TabIndex = 18;
            this.portPictureEdit.ToolTip = "Port of the database that will serve as Brivitro repository.\r\n";
            this.portPictureEdit.ToolTipController = this.customToolTipController;
            // 
            // defaultPortLabelControl
            // 
            this.defaultPortLabelControl.AllowHtmlString = true;
            this.defaultPortLabelControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.defaultPortLabelControl.Location = new System.Drawing.Point(465, 58);
            this.defaultPortLabelControl.Name = "defaultPortLabelControl";
            this.defaultPortLabelControl.Size = new System.Drawing.Size(34, 13);
            this.defaultPortLabelControl.StyleController = this.loginLayoutControl;
            this.defaultPortLabelControl.TabIndex = 28;
            this.defaultPortLabelControl.Text = "<href>default</href>";
            this.defaultPortLabelControl.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.defaultPortLabelControl_HyperlinkClick);
            // 
            // loginLayoutControlGroup
            // 
            this.loginLayoutControlGroup.CustomizationFormText = "Root";
            this.loginLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.loginLayoutControlGroup.GroupBordersVisible = false;
            this.loginLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.hostTextLoginLayoutControlItem,
            this.loginTextLoginLayoutControlItem,
            this.passwordTextLoginLayoutControlItem,
            this.connectMessageLoginLayoutControlItem,
            this.hostHelpLoginLayoutControlItem,
            this.loginHelpLoginLayoutControlItem,
            this.hostLabelLoginLayoutControlItem,
            this.loginLabelLoginLayoutControlItem,
            this.passwordLablelLoginLayoutControlItem,
            this.databaseLabelLoginLayoutControlItem,
            this.databaseHelpLoginLayoutControlItem,
            this.databaseTextLoginLayoutControlItem,
            this.layoutControlItem5,
            this.connectionModeLookUpEditLayoutControlItem,
            this.connectionModeLayoutControlItem,
            this.emptySpaceItem6,
            this.hostLabelLoginLayoutControlItem1,
            this.hostTextLoginLayoutControlItem1,
            this.databaseHelpLoginLayoutControlItem1,
            this.layoutControlItem16,
            this.emptySpaceItem3,
            this.layoutControlItem4,
            this.emptySpaceItem8,
            this.emptySpaceItem9,
            this.emptySpaceItem10,
            this.emptySpaceItem11,
            this.emptySpaceItem12,
            this.emptySpaceItem13,
            this.emptySpaceItem14,
            this.windowsAuthenticationLayoutControlItem,
            this.emptySpaceItem5,
            this.authenticationLayoutControlItem});
            this.loginLayoutControlGroup.Name = "Root";
            this.loginLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 11, 0, 0);
            this.loginLayoutControlGroup.Size = new System.Drawing.Size(608, 418);
            this.loginLayoutControlGroup.TextVisible = false;
            // 
            // hostTextLoginLayoutControlItem
            // 
            this.hostTextLoginLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.hostTextLoginLayoutControlItem.Control = this.hostTextEdit;
            this.hostTextLoginLayoutControlItem.CustomizationFormText = "Server:";
            this.hostTextLoginLayoutControlItem.Location = new System.Drawing.Point(153, 20);
            this.hostTextLoginLayoutControlItem.Name = "hostTextLoginLayoutControlItem";
            this.hostTextLoginLayoutControlItem.Size = new System.Drawing.Size(444, 30);
            this.hostTextLoginLayoutControlItem.Text = "Host:";
            this.hostTextLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.hostTextLoginLayoutControlItem.TextVisible = false;
            // 
            // loginTextLoginLayoutControlItem
            // 
            this.loginTextLoginLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.loginTextLoginLayoutControlItem.Control = this.loginTextEdit;
            this.loginTextLoginLayoutControlItem.CustomizationFormText = "Login:";
            this.loginTextLoginLayoutControlItem.Location = new System.Drawing.Point(153, 125);
            this.loginTextLoginLayoutControlItem.MaxSize = new System.Drawing.Size(211, 30);
            this.loginTextLoginLayoutControlItem.MinSize = new System.Drawing.Size(211, 30);
            this.loginTextLoginLayoutControlItem.Name = "loginTextLoginLayoutControlItem";
            this.loginTextLoginLayoutControlItem.Size = new System.Drawing.Size(444, 30);
            this.loginTextLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginTextLoginLayoutControlItem.Text = "Login:";
            this.loginTextLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.loginTextLoginLayoutControlItem.TextVisible = false;
            // 
            // passwordTextLoginLayoutControlItem
            // 
            this.passwordTextLoginLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.passwordTextLoginLayoutControlItem.Control = this.passwordTextEdit;
            this.passwordTextLoginLayoutControlItem.CustomizationFormText = "Password:";
            this.passwordTextLoginLayoutControlItem.Location = new System.Drawing.Point(153, 155);
            this.passwordTextLoginLayoutControlItem.MaxSize = new System.Drawing.Size(211, 26);
            this.passwordTextLoginLayoutControlItem.MinSize = new System.Drawing.Size(211, 26);
            this.passwordTextLoginLayoutControlItem.Name = "passwordTextLoginLayoutControlItem";
            this.passwordTextLoginLayoutControlItem.Size = new System.Drawing.Size(444, 30);
            this.passwordTextLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.passwordTextLoginLayoutControlItem.Text = "Password:";
            this.passwordTextLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.passwordTextLoginLayoutControlItem.TextVisible = false;
            // 
            // connectMessageLoginLayoutControlItem
            // 
            this.connectMessageLoginLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.connectMessageLoginLayoutControlItem.Control = this.connectMessageLabelControl;
            this.connectMessageLoginLayoutControlItem.CustomizationFormText = "connectMessageLoginLayoutControlItem";
            this.connectMessageLoginLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.connectMessageLoginLayoutControlItem.MaxSize = new System.Drawing.Size(293, 20);
            this.connectMessageLoginLayoutControlItem.MinSize = new System.Drawing.Size(293, 20);
            this.connectMessageLoginLayoutControlItem.Name = "connectMessageLoginLayoutControlItem";
            this.connectMessageLoginLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.connectMessageLoginLayoutControlItem.Size = new System.Drawing.Size(597, 20);
            this.connectMessageLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.connectMessageLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.connectMessageLoginLayoutControlItem.TextVisible = false;
            // 
            // hostHelpLoginLayoutControlItem
            // 
            this.hostHelpLoginLayoutControlItem.Control = this.hostHelpPictureEdit;
            this.hostHelpLoginLayoutControlItem.CustomizationFormText = "hostHelpLoginLayoutControlItem";
            this.hostHelpLoginLayoutControlItem.Location = new System.Drawing.Point(125, 20);
            this.hostHelpLoginLayoutControlItem.MaxSize = new System.Drawing.Size(28, 26);
            this.hostHelpLoginLayoutControlItem.MinSize = new System.Drawing.Size(28, 26);
            this.hostHelpLoginLayoutControlItem.Name = "hostHelpLoginLayoutControlItem";
            this.hostHelpLoginLayoutControlItem.Size = new System.Drawing.Size(28, 30);
            this.hostHelpLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.hostHelpLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.hostHelpLoginLayoutControlItem.TextVisible = false;
            // 
            // loginHelpLoginLayoutControlItem
            // 
            this.loginHelpLoginLayoutControlItem.Control = this.loginHelpPictureEdit;
            this.loginHelpLoginLayoutControlItem.CustomizationFormText = "loginHelpLoginLayoutControlItem";
            this.loginHelpLoginLayoutControlItem.Location = new System.Drawing.Point(125, 125);
            this.loginHelpLoginLayoutControlItem.MaxSize = new System.Drawing.Size(28, 30);
            this.loginHelpLoginLayoutControlItem.MinSize = new System.Drawing.Size(28, 30);
            this.loginHelpLoginLayoutControlItem.Name = "loginHelpLoginLayoutControlItem";
            this.loginHelpLoginLayoutControlItem.Size = new System.Drawing.Size(28, 30);
            this.loginHelpLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginHelpLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.loginHelpLoginLayoutControlItem.TextVisible = false;
            // 
            // hostLabelLoginLayoutControlItem
            // 
            this.hostLabelLoginLayoutControlItem.Control = this.hostLabelControl;
            this.hostLabelLoginLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.hostLabelLoginLayoutControlItem.CustomizationFormText = "hostLabelLoginLayoutControlItem";
            this.hostLabelLoginLayoutControlItem.FillControlToClientArea = false;
            this.hostLabelLoginLayoutControlItem.Location = new System.Drawing.Point(0, 20);
            this.hostLabelLoginLayoutControlItem.MaxSize = new System.Drawing.Size(125, 30);
            this.hostLabelLoginLayoutControlItem.MinSize = new System.Drawing.Size(125, 30);
            this.hostLabelLoginLayoutControlItem.Name = "hostLabelLoginLayoutControlItem";
            this.hostLabelLoginLayoutControlItem.Size = new System.Drawing.Size(125, 30);
            this.hostLabelLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.hostLabelLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.hostLabelLoginLayoutControlItem.TextVisible = false;
            // 
            // loginLabelLoginLayoutControlItem
            // 
            this.loginLabelLoginLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.loginLabelLoginLayoutControlItem.Control = this.loginLabelControl;
            this.loginLabelLoginLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.loginLabelLoginLayoutControlItem.CustomizationFormText = "loginLabelLoginLayoutControlItem";
            this.loginLabelLoginLayoutControlItem.Location = new System.Drawing.Point(0, 125);
            this.loginLabelLoginLayoutControlItem.MaxSize = new System.Drawing.Size(125, 30);
            this.loginLabelLoginLayoutControlItem.MinSize = new System.Drawing.Size(125, 30);
            this.loginLabelLoginLayoutControlItem.Name = "loginLabelLoginLayoutControlItem";
            this.loginLabelLoginLayoutControlItem.Size = new System.Drawing.Size(125, 30);
            this.loginLabelLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginLabelLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.loginLabelLoginLayoutControlItem.TextVisible = false;
            // 
            // passwordLablelLoginLayoutControlItem
            // 
            this.passwordLablelLoginLayoutControlItem.Control = this.passwordLabelControl;
            this.passwordLablelLoginLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.passwordLablelLoginLayoutControlItem.CustomizationFormText = "passwordLablelLoginLayoutControlItem";
            this.passwordLablelLoginLayoutControlItem.Location = new System.Drawing.Point(0, 155);
            this.passwordLablelLoginLayoutControlItem.MaxSize = new System.Drawing.Size(125, 30);
            this.passwordLablelLoginLayoutControlItem.MinSize = new System.Drawing.Size(125, 30);
            this.passwordLablelLoginLayoutControlItem.Name = "passwordLablelLoginLayoutControlItem";
            this.passwordLablelLoginLayoutControlItem.Size = new System.Drawing.Size(125, 30);
            this.passwordLablelLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.passwordLablelLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.passwordLablelLoginLayoutControlItem.TextVisible = false;
            // 
            // databaseLabelLoginLayoutControlItem
            // 
            this.databaseLabelLoginLayoutControlItem.Control = this.databaseLabelControl;
            this.databaseLabelLoginLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.databaseLabelLoginLayoutControlItem.CustomizationFormText = "databaseLabelLoginLayoutControlItem";
            this.databaseLabelLoginLayoutControlItem.Location = new System.Drawing.Point(0, 295);
            this.databaseLabelLoginLayoutControlItem.MaxSize = new System.Drawing.Size(125, 30);
            this.databaseLabelLoginLayoutControlItem.MinSize = new System.Drawing.Size(125, 30);
            this.databaseLabelLoginLayoutControlItem.Name = "databaseLabelLoginLayoutControlItem";
            this.databaseLabelLoginLayoutControlItem.Size = new System.Drawing.Size(125, 30);
            this.databaseLabelLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.databaseLabelLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.databaseLabelLoginLayoutControlItem.TextVisible = false;
            // 
            // databaseHelpLoginLayoutControlItem
            // 
            this.databaseHelpLoginLayoutControlItem.Control = this.databaseHelpPictureEdit;
            this.databaseHelpLoginLayoutControlItem.CustomizationFormText = "databaseHelpLoginLayoutControlItem";
            this.databaseHelpLoginLayoutControlItem.Location = new System.Drawing.Point(125, 295);
            this.databaseHelpLoginLayoutControlItem.MaxSize = new System.Drawing.Size(28, 26);
            this.databaseHelpLoginLayoutControlItem.MinSize = new System.Drawing.Size(28, 26);
            this.databaseHelpLoginLayoutControlItem.Name = "databaseHelpLoginLayoutControlItem";
            this.databaseHelpLoginLayoutControlItem.Size = new System.Drawing.Size(28, 30);
            this.databaseHelpLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.databaseHelpLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.databaseHelpLoginLayoutControlItem.TextVisible = false;
            // 
            // databaseTextLoginLayoutControlItem
            // 
            this.databaseTextLoginLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.databaseTextLoginLayoutControlItem.Control = this.databaseTextEdit;
            this.databaseTextLoginLayoutControlItem.CustomizationFormText = "Database:";
            this.databaseTextLoginLayoutControlItem.Location = new System.Drawing.Point(153, 295);
            this.databaseTextLoginLayoutControlItem.MaxSize = new System.Drawing.Size(211, 26);
            this.databaseTextLoginLayoutControlItem.MinSize = new System.Drawing.Size(211, 26);
            this.databaseTextLoginLayoutControlItem.Name = "databaseTextLoginLayoutControlItem";
            this.databaseTextLoginLayoutControlItem.Size = new System.Drawing.Size(444, 30);
            this.databaseTextLoginLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.databaseTextLoginLayoutControlItem.Text = "Database:";
            this.databaseTextLoginLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.databaseTextLoginLayoutControlItem.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.layoutControlItem5.Control = this.labelControl2;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 275);
            this.layoutControlItem5.MaxSize = new System.Drawing.Size(0, 20);
            this.layoutControlItem5.MinSize = new System.Drawing.Size(91, 20);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.layoutControlItem5.Size = new System.Drawing.Size(597, 20);
            this.layoutControlItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // connectionModeLookUpEditLayoutControlItem
            // 
            this.connectionModeLookUpEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.connectionModeLookUpEditLayoutControlItem.Control = this.connectionModeLookUpEdit;
            this.connectionModeLookUpEditLayoutControlItem.Location = new System.Drawing.Point(153, 230);
            this.connectionModeLookUpEditLayoutControlItem.Name = "connectionModeLookUpEditLayoutControlItem";
            this.connectionModeLookUpEditLayoutControlItem.Size = new System.Drawing.Size(444, 30);
            this.connectionModeLookUpEditLayoutControlItem.Text = "Connection mode:";
            this.connectionModeLookUpEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.connectionModeLookUpEditLayoutControlItem.TextVisible = false;
            // 
            // connectionModeLayoutControlItem
            // 
            this.connectionModeLayoutControlItem.Control = this.connectionModeLabelControl;
            this.connectionModeLayoutControlItem.Location = new System.Drawing.Point(0, 230);
            this.connectionModeLayoutControlItem.MaxSize = new System.Drawing.Size(125, 30);
            this.connectionModeLayoutControlItem.MinSize = new System.Drawing.Size(125, 30);
            this.connectionModeLayoutControlItem.Name = "connectionModeLayoutControlItem";
            this.connectionModeLayoutControlItem.Size = new System.Drawing.Size(125, 30);
            this.connectionModeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.connectionModeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.connectionModeLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(125, 230);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(28, 26);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(28, 26);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(28, 30);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // hostLabelLoginLayoutControlItem1
            // 
            this.hostLabelLoginLayoutControlItem1.Control = this.portLabelControl;
            this.hostLabelLoginLayoutControlItem1.ControlAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.hostLabelLoginLayoutControlItem1.CustomizationFormText = "hostLabelLoginLayoutControlItem";
            this.hostLabelLoginLayoutControlItem1.Location = new System.Drawing.Point(0, 50);
            this.hostLabelLoginLayoutControlItem1.MaxSize = new System.Drawing.Size(125, 30);
            this.hostLabelLoginLayoutControlItem1.MinSize = new System.Drawing.Size(125, 30);
            this.hostLabelLoginLayoutControlItem1.Name = "hostLabelLoginLayoutControlItem1";
            this.hostLabelLoginLayoutControlItem1.Size = new System.Drawing.Size(125, 30);
            this.hostLabelLoginLayoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.hostLabelLoginLayoutControlItem1.Text = "hostLabelLoginLayoutControlItem";
            this.hostLabelLoginLayoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.hostLabelLoginLayoutControlItem1.TextVisible = false;
            // 
            // hostTextLoginLayoutControlItem1
            // 
            this.hostTextLoginLayoutControlItem1.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.hostTextLoginLayoutControlItem1.Control = this.portTextEdit;
            this.hostTextLoginLayoutControlItem1.CustomizationFormText = "Server:";
            this.hostTextLoginLayoutControlItem1.Location = new System.Drawing.Point(153, 50);
            this.hostTextLoginLayoutControlItem1.MaxSize = new System.Drawing.Size(310, 24);
            this.hostTextLoginLayoutControlItem1.MinSize = new System.Drawing.Size(310, 24);
            this.hostTextLoginLayoutControlItem1.Name = "hostTextLoginLayoutControlItem1";
            this.hostTextLoginLayoutControlItem1.Size = new System.Drawing.Size(310, 30);
            this.hostTextLoginLayoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.hostTextLoginLayoutControlItem1.Text = "Host:";
            this.hostTextLoginLayoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.hostTextLoginLayoutControlItem1.TextVisible = false;
            // 
            // databaseHelpLoginLayoutControlItem1
            // 
            this.databaseHelpLoginLayoutControlItem1.Control = this.portPictureEdit;
            this.databaseHelpLoginLayoutControlItem1.CustomizationFormText = "databaseHelpLoginLayoutControlItem";
            this.databaseHelpLoginLayoutControlItem1.Location = new System.Drawing.Point(125, 50);
            this.databaseHelpLoginLayoutControlItem1.MaxSize = new System.Drawing.Size(28, 26);
            this.databaseHelpLoginLayoutControlItem1.MinSize = new System.Drawing.Size(28, 26);
            this.databaseHelpLoginLayoutControlItem1.Name = "databaseHelpLoginLayoutControlItem1";
            this.databaseHelpLoginLayoutControlItem1.Size = new System.Drawing.Size(28, 30);
            this.databaseHelpLoginLayoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.databaseHelpLoginLayoutControlItem1.Text = "databaseHelpLoginLayoutControlItem";
            this.databaseHelpLoginLayoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.databaseHelpLoginLayoutControlItem1.TextVisible = false;
            // 
            // layoutControlItem16
            // 
            this.layoutControlItem16.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControlItem16.Control = this.defaultPortLabelControl;
            this.layoutControlItem16.CustomizationFormText = "layoutControlItem16";
            this.layoutControlItem16.Location = new System.Drawing.Point(463, 50);
            this.layoutControlItem16.Name = "layoutControlItem16";
            this.layoutControlItem16.Size = new System.Drawing.Size(38, 30);
            this.layoutControlItem16.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem16.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(501, 50);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(96, 30);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.layoutControlItem4.Control = this.passwordCheckEdit;
            this.layoutControlItem4.Location = new System.Drawing.Point(153, 185);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(100, 30);
            this.layoutControlItem4.Name = "layoutControlItem4";
            this.layoutControlItem4.Size = new System.Drawing.Size(444, 30);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // emptySpaceItem8
            // 
            this.emptySpaceItem8.AllowHotTrack = false;
            this.emptySpaceItem8.Location = new System.Drawing.Point(0, 325);
            this.emptySpaceItem8.MinSize = new System.Drawing.Size(1, 1);
            this.emptySpaceItem8.Name = "emptySpaceItem8";
            this.emptySpaceItem8.Size = new System.Drawing.Size(597, 93);
            this.emptySpaceItem8.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem8.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem9
            // 
            this.emptySpaceItem9.AllowHotTrack = false;
            this.emptySpaceItem9.Location = new System.Drawing.Point(125, 155);
            this.emptySpaceItem9.MaxSize = new System.Drawing.Size(28, 0);
            this.emptySpaceItem9.MinSize = new System.Drawing.Size(28, 24);
            this.emptySpaceItem9.Name = "emptySpaceItem9";
            this.emptySpaceItem9.Size = new System.Drawing.Size(28, 30);
            this.emptySpaceItem9.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem9.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem10
            // 
            this.emptySpaceItem10.AllowHotTrack = false;
            this.emptySpaceItem10.Location = new System.Drawing.Point(0, 215);
            this.emptySpaceItem10.MaxSize = new System.Drawing.Size(0, 15);
            this.emptySpaceItem10.MinSize = new System.Drawing.Size(104, 15);
            this.emptySpaceItem10.Name = "emptySpaceItem10";
            this.emptySpaceItem10.Size = new System.Drawing.Size(597, 15);
            this.emptySpaceItem10.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem10.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem11
            // 
            this.emptySpaceItem11.AllowHotTrack = false;
            this.emptySpaceItem11.Location = new System.Drawing.Point(0, 185);
            this.emptySpaceItem11.MaxSize = new System.Drawing.Size(125, 30);
            this.emptySpaceItem11.MinSize = new System.Drawing.Size(125, 30);
            this.emptySpaceItem11.Name = "emptySpaceItem11";
            this.emptySpaceItem11.Size = new System.Drawing.Size(125, 30);
            this.emptySpaceItem11.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem11.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem12
            // 
            this.emptySpaceItem12.AllowHotTrack = false;
            this.emptySpaceItem12.Location = new System.Drawing.Point(125, 185);
            this.emptySpaceItem12.MaxSize = new System.Drawing.Size(28, 0);
            this.emptySpaceItem12.MinSize = new System.Drawing.Size(28, 24);
            this.emptySpaceItem12.Name = "emptySpaceItem12";
            this.emptySpaceItem12.Size = new System.Drawing.Size(28, 30);
            this.emptySpaceItem12.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem12.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem13
            // 
            this.emptySpaceItem13.AllowHotTrack = false;
            this.emptySpaceItem13.Location = new System.Drawing.Point(0, 80);
            this.emptySpaceItem13.MaxSize = new System.Drawing.Size(0, 15);
            this.emptySpaceItem13.MinSize = new System.Drawing.Size(104, 15);
            this.emptySpaceItem13.Name = "emptySpaceItem13";
            this.emptySpaceItem13.Size = new System.Drawing.Size(597, 15);
            this.emptySpaceItem13.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem13.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem14
            // 
            this.emptySpaceItem14.AllowHotTrack = false;
            this.emptySpaceItem14.Location = new System.Drawing.Point(0, 260);
            this.emptySpaceItem14.MaxSize = new System.Drawing.Size(0, 15);
            this.emptySpaceItem14.MinSize = new System.Drawing.Size(104, 15);
            this.emptySpaceItem14.Name = "emptySpaceItem14";
            this.emptySpaceItem14.Size = new System.Drawing.Size(597, 15);
            this.emptySpaceItem14.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem14.TextSize = new System.Drawing.Size(0, 0);
            // 
            // windowsAuthenticationLayoutControlItem
            // 
            this.windowsAuthenticationLayoutControlItem.Control = this.windowsAuthenticationLabelControl;
            this.windowsAuthenticationLayoutControlItem.Location = new System.Drawing.Point(0, 95);
            this.windowsAuthenticationLayoutControlItem.MaxSize = new System.Drawing.Size(125, 30);
            this.windowsAuthenticationLayoutControlItem.MinSize = new System.Drawing.Size(125, 30);
            this.windowsAuthenticationLayoutControlItem.Name = "windowsAuthenticationLayoutControlItem";
            this.windowsAuthenticationLayoutControlItem.Size = new System.Drawing.Size(125, 30);
            this.windowsAuthenticationLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.windowsAuthenticationLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.windowsAuthenticationLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(125, 95);
            this.emptySpaceItem5.MaxSize = new System.Drawing.Size(28, 30);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(28, 30);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(28, 30);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // authenticationLayoutControlItem
            // 
            this.authenticationLayoutControlItem.Control = this.authenticationLookUpEdit;
            this.authenticationLayoutControlItem.Location = new System.Drawing.Point(153, 95);
            this.authenticationLayoutControlItem.MinSize = new System.Drawing.Size(54, 24);
            this.authenticationLayoutControlItem.Name = "authenticationLayoutControlItem";
            this.authenticationLayoutControlItem.Size = new System.Drawing.Size(444, 30);
            this.authenticationLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.authenticationLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.authenticationLayoutControlItem.TextVisible = false;
            // 
            // upgradeXtraTabPage
            // 
            this.upgradeXtraTabPage.CaptionText = "Repository upgrade required";
            this.upgradeXtraTabPage.Controls.Add(this.upgradeLayoutControl);
            this.upgradeXtraTabPage.Name = "upgradeXtraTabPage";
            this.upgradeXtraTabPage.Size = new System.Drawing.Size(608, 418);
            this.upgradeXtraTabPage.SubCaptionText = null;
            this.upgradeXtraTabPage.Text = "upgrade";
            // 
            // upgradeLayoutControl
            // 
            this.upgradeLayoutControl.AllowCustomization = false;
            this.upgradeLayoutControl.Controls.Add(this.labelControl3);
            this.upgradeLayoutControl.Controls.Add(this.refreshButton);
            this.upgradeLayoutControl.Controls.Add(this.labelControl1);
            this.upgradeLayoutControl.Controls.Add(this.upgradeGrid);
            this.upgradeLayoutControl.Controls.Add(this.upgradeMessageLabel);
            this.upgradeLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.upgradeLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.upgradeLayoutControl.Name = "upgradeLayoutControl";
            this.upgradeLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2636, 253, 250, 350);
            this.upgradeLayoutControl.Root = this.layoutControlGroup1;
            this.upgradeLayoutControl.Size = new System.Drawing.Size(608, 418);
            this.upgradeLayoutControl.TabIndex = 3;
            this.upgradeLayoutControl.Text = "layoutControl1";
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(0, 105);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(498, 13);
            this.labelControl3.StyleController = this.upgradeLayoutControl;
            this.labelControl3.TabIndex = 6;
            this.labelControl3.Text = "We advise that all users listed below disconnect before proceeding.";
            // 
            // refreshButton
            // 
            this.refreshButton.ImageOptions.Image = global::ValbeRio.Properties.Resources.refresh_16;
            this.refreshButton.Location = new System.Drawing.Point(526, 394);
            this.refreshButton.Name = "refreshButton";
            this.refreshButton.Size = new System.Drawing.Size(80, 22);
            this.refreshButton.StyleController = this.upgradeLayoutControl;
            this.refreshButton.TabIndex = 4;
            this.refreshButton.Text = "Refresh";
            this.refreshButton.Click += new System.EventHandler(this.refreshButton_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.labelControl1.Location = new System.Drawing.Point(0, 88);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(171, 13);
            this.labelControl1.StyleController = this.upgradeLayoutControl;
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "Users connected to repository";
            // 
            // upgradeGrid
            // 
            this.upgradeGrid.Cursor = System.Windows.Forms.Cursors.Default;
            this.upgradeGrid.Location = new System.Drawing.Point(0, 137);
            this.upgradeGrid.MainView = this.upgradeGridView;
            this.upgradeGrid.Name = "upgradeGrid";
            this.upgradeGrid.Size = new System.Drawing.Size(606, 253);
            this.upgradeGrid.TabIndex = 1;
            this.upgradeGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.upgradeGridView});
            // 
            // upgradeGridView
            // 
            this.upgradeGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.hostUpgradeGridColumn,
            this.loginUpgradeGridColumn,
            this.applicationUpgradeGridColumn});
            this.upgradeGridView.GridControl = this.upgradeGrid;
            this.upgradeGridView.Name = "upgradeGridView";
            this.upgradeGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.upgradeGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.upgradeGridView.OptionsBehavior.Editable = false;
            this.upgradeGridView.OptionsBehavior.ReadOnly = true;
            this.upgradeGridView.OptionsView.ShowGroupPanel = false;
            this.upgradeGridView.OptionsView.ShowIndicator = false;
            // 
            // hostUpgradeGridColumn
            // 
            this.hostUpgradeGridColumn.Caption = "Server name";
            this.hostUpgradeGridColumn.FieldName = "Host";
            this.hostUpgradeGridColumn.Name = "hostUpgradeGridColumn";
            this.hostUpgradeGridColumn.Visible = true;
            this.hostUpgradeGridColumn.VisibleIndex = 0;
            this.hostUpgradeGridColumn.Width = 91;
            // 
            // loginUpgradeGridColumn
            // 
            this.loginUpgradeGridColumn.Caption = "Login";
            this.loginUpgradeGridColumn.FieldName = "Login";
            this.loginUpgradeGridColumn.Name = "loginUpgradeGridColumn";
            this.loginUpgradeGridColumn.Visible = true;
            this.loginUpgradeGridColumn.VisibleIndex = 1;
            this.loginUpgradeGridColumn.Width = 117;
            // 
            // applicationUpgradeGridColumn
            // 
            this.applicationUpgradeGridColumn.Caption = "Application";
            this.applicationUpgradeGridColumn.FieldName = "Application";
            this.applicationUpgradeGridColumn.Name = "applicationUpgradeGridColumn";
            this.applicationUpgradeGridColumn.Visible = true;
            this.applicationUpgradeGridColumn.VisibleIndex = 2;
            this.applicationUpgradeGridColumn.Width = 254;
            // 
            // upgradeMessageLabel
            // 
            this.upgradeMessageLabel.AllowHtmlString = true;
            this.upgradeMessageLabel.Appearance.Options.UseTextOptions = true;
            this.upgradeMessageLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.upgradeMessageLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.upgradeMessageLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.upgradeMessageLabel.Location = new System.Drawing.Point(0, 2);
            this.upgradeMessageLabel.Name = "upgradeMessageLabel";
            this.upgradeMessageLabel.Size = new System.Drawing.Size(498, 52);
            this.upgradeMessageLabel.StyleController = this.upgradeLayoutControl;
            this.upgradeMessageLabel.TabIndex = 0;
            this.upgradeMessageLabel.Text = resources.GetString("upgradeMessageLabel.Text");
            this.upgradeMessageLabel.UseMnemonic = false;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.messageUpgradeLayoutControlItem,
            this.gridUpgradeLayoutControlItem,
            this.refreshUpgradeLayoutControlItem,
            this.message2UpgradeLayoutControlItem,
            this.emptySpaceItem1,
            this.message3UpgradeLayoutControlItem,
            this.emptySpaceItem4,
            this.emptySpaceItem16});
            this.layoutControlGroup1.Name = "Root";
            this.layoutControlGroup1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup1.Size = new System.Drawing.Size(608, 418);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // messageUpgradeLayoutControlItem
            // 
            this.messageUpgradeLayoutControlItem.Control = this.upgradeMessageLabel;
            this.messageUpgradeLayoutControlItem.CustomizationFormText = "messageUpgradeLayoutControlItem";
            this.messageUpgradeLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.messageUpgradeLayoutControlItem.MaxSize = new System.Drawing.Size(500, 56);
            this.messageUpgradeLayoutControlItem.MinSize = new System.Drawing.Size(500, 56);
            this.messageUpgradeLayoutControlItem.Name = "messageUpgradeLayoutControlItem";
            this.messageUpgradeLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.messageUpgradeLayoutControlItem.Size = new System.Drawing.Size(608, 56);
            this.messageUpgradeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.messageUpgradeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.messageUpgradeLayoutControlItem.TextVisible = false;
            // 
            // gridUpgradeLayoutControlItem
            // 
            this.gridUpgradeLayoutControlItem.Control = this.upgradeGrid;
            this.gridUpgradeLayoutControlItem.CustomizationFormText = "gridUpgradeLayoutControlItem";
            this.gridUpgradeLayoutControlItem.Location = new System.Drawing.Point(0, 135);
            this.gridUpgradeLayoutControlItem.MinSize = new System.Drawing.Size(102, 118);
            this.gridUpgradeLayoutControlItem.Name = "gridUpgradeLayoutControlItem";
            this.gridUpgradeLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.gridUpgradeLayoutControlItem.Size = new System.Drawing.Size(608, 257);
            this.gridUpgradeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.gridUpgradeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.gridUpgradeLayoutControlItem.TextVisible = false;
            // 
            // refreshUpgradeLayoutControlItem
            // 
            this.refreshUpgradeLayoutControlItem.Control = this.refreshButton;
            this.refreshUpgradeLayoutControlItem.CustomizationFormText = "refreshUpgradeLayoutControlItem";
            this.refreshUpgradeLayoutControlItem.Location = new System.Drawing.Point(524, 392);
            this.refreshUpgradeLayoutControlItem.MaxSize = new System.Drawing.Size(84, 26);
            this.refreshUpgradeLayoutControlItem.MinSize = new System.Drawing.Size(84, 26);
            this.refreshUpgradeLayoutControlItem.Name = "refreshUpgradeLayoutControlItem";
            this.refreshUpgradeLayoutControlItem.Size = new System.Drawing.Size(84, 26);
            this.refreshUpgradeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.refreshUpgradeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.refreshUpgradeLayoutControlItem.TextVisible = false;
            // 
            // message2UpgradeLayoutControlItem
            // 
            this.message2UpgradeLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.message2UpgradeLayoutControlItem.Control = this.labelControl1;
            this.message2UpgradeLayoutControlItem.CustomizationFormText = "message2UpgradeLayoutControlItem";
            this.message2UpgradeLayoutControlItem.Location = new System.Drawing.Point(0, 83);
            this.message2UpgradeLayoutControlItem.MaxSize = new System.Drawing.Size(500, 20);
            this.message2UpgradeLayoutControlItem.MinSize = new System.Drawing.Size(500, 20);
            this.message2UpgradeLayoutControlItem.Name = "message2UpgradeLayoutControlItem";
            this.message2UpgradeLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.message2UpgradeLayoutControlItem.Size = new System.Drawing.Size(608, 20);
            this.message2UpgradeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.message2UpgradeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.message2UpgradeLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 392);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 26);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(10, 26);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(524, 26);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // message3UpgradeLayoutControlItem
            // 
            this.message3UpgradeLayoutControlItem.Control = this.labelControl3;
            this.message3UpgradeLayoutControlItem.Location = new System.Drawing.Point(0, 103);
            this.message3UpgradeLayoutControlItem.MaxSize = new System.Drawing.Size(500, 17);
            this.message3UpgradeLayoutControlItem.MinSize = new System.Drawing.Size(500, 17);
            this.message3UpgradeLayoutControlItem.Name = "message3UpgradeLayoutControlItem";
            this.message3UpgradeLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.message3UpgradeLayoutControlItem.Size = new System.Drawing.Size(608, 17);
            this.message3UpgradeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.message3UpgradeLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.message3UpgradeLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(0, 56);
            this.emptySpaceItem4.MaxSize = new System.Drawing.Size(500, 27);
            this.emptySpaceItem4.MinSize = new System.Drawing.Size(500, 27);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(608, 27);
            this.emptySpaceItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem16
            // 
            this.emptySpaceItem16.AllowHotTrack = false;
            this.emptySpaceItem16.Location = new System.Drawing.Point(0, 120);
            this.emptySpaceItem16.MaxSize = new System.Drawing.Size(0, 15);
            this.emptySpaceItem16.MinSize = new System.Drawing.Size(104, 15);
            this.emptySpaceItem16.Name = "emptySpaceItem16";
            this.emptySpaceItem16.Size = new System.Drawing.Size(608, 15);
            this.emptySpaceItem16.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem16.TextSize = new System.Drawing.Size(0, 0);
            // 
            // progressXtraTabPage
            // 
            this.progressXtraTabPage.CaptionText = "Creating repository";
            this.progressXtraTabPage.Controls.Add(this.progressLayoutControl);
            this.progressXtraTabPage.Name = "progressXtraTabPage";
            this.progressXtraTabPage.Size = new System.Drawing.Size(608, 418);
            this.progressXtraTabPage.SubCaptionText = "Please wait while the repository is being created.";
            this.progressXtraTabPage.Text = "progress";
            // 
            // progressLayoutControl
            // 
            this.progressLayoutControl.AllowCustomization = false;
            this.progressLayoutControl.Controls.Add(this.progressBarControl);
            this.progressLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.progressLayoutControl.Name = "progressLayoutControl";
            this.progressLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2310, 197, 250, 350);
            this.progressLayoutControl.OptionsView.ShareLookAndFeelWithChildren = false;
            this.progressLayoutControl.Root = this.progressLayoutControlGroup;
            this.progressLayoutControl.Size = new System.Drawing.Size(608, 418);
            this.progressLayoutControl.TabIndex = 2;
            this.progressLayoutControl.Text = "layoutControl1";
            // 
            // progressBarControl
            // 
            this.progressBarControl.Location = new System.Drawing.Point(0, 52);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Properties.ShowTitle = true;
            this.progressBarControl.Properties.Step = 1;
            this.progressBarControl.Size = new System.Drawing.Size(606, 18);
            this.progressBarControl.TabIndex = 17;
            // 
            // progressLayoutControlGroup
            // 
            this.progressLayoutControlGroup.CustomizationFormText = "layoutControlGroup1";
            this.progressLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.progressLayoutControlGroup.GroupBordersVisible = false;
            this.progressLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.progressBarProgressLayoutControlItem,
            this.emptySpaceItem17});
            this.progressLayoutControlGroup.Name = "Root";
            this.progressLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.progressLayoutControlGroup.Size = new System.Drawing.Size(608, 418);
            this.progressLayoutControlGroup.TextVisible = false;
            // 
            // progressBarProgressLayoutControlItem
            // 
            this.progressBarProgressLayoutControlItem.Control = this.progressBarControl;
            this.progressBarProgressLayoutControlItem.CustomizationFormText = "progressBarProgressLayoutControlItem";
            this.progressBarProgressLayoutControlItem.Location = new System.Drawing.Point(0, 50);
            this.progressBarProgressLayoutControlItem.MaxSize = new System.Drawing.Size(0, 22);
            this.progressBarProgressLayoutControlItem.MinSize = new System.Drawing.Size(54, 22);
            this.progressBarProgressLayoutControlItem.Name = "progressBarProgressLayoutControlItem";
            this.progressBarProgressLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.progressBarProgressLayoutControlItem.Size = new System.Drawing.Size(608, 368);
            this.progressBarProgressLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.progressBarProgressLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.progressBarProgressLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem17
            // 
            this.emptySpaceItem17.AllowHotTrack = false;
            this.emptySpaceItem17.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem17.MaxSize = new System.Drawing.Size(0, 50);
            this.emptySpaceItem17.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem17.Name = "emptySpaceItem17";
            this.emptySpaceItem17.Size = new System.Drawing.Size(608, 50);
            this.emptySpaceItem17.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem17.TextSize = new System.Drawing.Size(0, 0);
            // 
            // errorXtraTabPage
            // 
            this.errorXtraTabPage.CaptionText = "Creation failed";
            this.errorXtraTabPage.Controls.Add(this.errorLayoutControl);
            this.errorXtraTabPage.Name = "errorXtraTabPage";
            this.errorXtraTabPage.Size = new System.Drawing.Size(608, 418);
            this.errorXtraTabPage.SubCaptionText = null;
            this.errorXtraTabPage.Text = "error";
            // 
            // errorLayoutControl
            // 
            this.errorLayoutControl.AllowCustomization = false;
            this.errorLayoutControl.Controls.Add(this.exceptionsTextBox);
            this.errorLayoutControl.Controls.Add(this.scriptMessageLabel);
            this.errorLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.errorLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.errorLayoutControl.Name = "errorLayoutControl";
            this.errorLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1679, 213, 528, 531);
            this.errorLayoutControl.Root = this.errorLayoutControlGroup;
            this.errorLayoutControl.Size = new System.Drawing.Size(608, 418);
            this.errorLayoutControl.TabIndex = 11;
            this.errorLayoutControl.Text = "layoutControl3";
            // 
            // exceptionsTextBox
            // 
            this.exceptionsTextBox.Location = new System.Drawing.Point(0, 20);
            this.exceptionsTextBox.Name = "exceptionsTextBox";
            this.exceptionsTextBox.Properties.ReadOnly = true;
            this.exceptionsTextBox.Size = new System.Drawing.Size(608, 398);
            this.exceptionsTextBox.StyleController = this.errorLayoutControl;
            this.exceptionsTextBox.TabIndex = 10;
            // 
            // scriptMessageLabel
            // 
            this.scriptMessageLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.scriptMessageLabel.Appearance.ForeColor = System.Drawing.Color.Gray;
            this.scriptMessageLabel.Appearance.Options.UseFont = true;
            this.scriptMessageLabel.Appearance.Options.UseForeColor = true;
            this.scriptMessageLabel.Location = new System.Drawing.Point(0, 5);
            this.scriptMessageLabel.Name = "scriptMessageLabel";
            this.scriptMessageLabel.Size = new System.Drawing.Size(285, 13);
            this.scriptMessageLabel.StyleController = this.errorLayoutControl;
            this.scriptMessageLabel.TabIndex = 9;
            this.scriptMessageLabel.Text = "A fatal error occurred. See following log for details:";
            // 
            // errorLayoutControlGroup
            // 
            this.errorLayoutControlGroup.CustomizationFormText = "errorLayoutControlGroup";
            this.errorLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.errorLayoutControlGroup.GroupBordersVisible = false;
            this.errorLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.messageErrorLayoutControlItem,
            this.exceptionsLayoutControlItem});
            this.errorLayoutControlGroup.Name = "Root";
            this.errorLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.errorLayoutControlGroup.Size = new System.Drawing.Size(608, 418);
            this.errorLayoutControlGroup.TextVisible = false;
            // 
            // messageErrorLayoutControlItem
            // 
            this.messageErrorLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Bottom;
            this.messageErrorLayoutControlItem.Control = this.scriptMessageLabel;
            this.messageErrorLayoutControlItem.CustomizationFormText = "messageErrorLayoutControlItem";
            this.messageErrorLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.messageErrorLayoutControlItem.MaxSize = new System.Drawing.Size(0, 20);
            this.messageErrorLayoutControlItem.MinSize = new System.Drawing.Size(287, 20);
            this.messageErrorLayoutControlItem.Name = "messageErrorLayoutControlItem";
            this.messageErrorLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 2, 2, 2);
            this.messageErrorLayoutControlItem.Size = new System.Drawing.Size(608, 20);
            this.messageErrorLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.messageErrorLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.messageErrorLayoutControlItem.TextVisible = false;
            // 
            // exceptionsLayoutControlItem
            // 
            this.exceptionsLayoutControlItem.Control = this.exceptionsTextBox;
            this.exceptionsLayoutControlItem.Location = new System.Drawing.Point(0, 20);
            this.exceptionsLayoutControlItem.Name = "exceptionsLayoutControlItem";
            this.exceptionsLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.exceptionsLayoutControlItem.Size = new System.Drawing.Size(608, 398);
            this.exceptionsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.exceptionsLayoutControlItem.TextVisible = false;
            // 
            // completionXtraTabPage
            // 
            this.completionXtraTabPage.CaptionText = null;
            this.completionXtraTabPage.Name = "completionXtraTabPage";
            this.completionXtraTabPage.Size = new System.Drawing.Size(608, 418);
            this.completionXtraTabPage.SubCaptionText = null;
            this.completionXtraTabPage.Text = "completion";
            // 
            // scriptBackgroundWorker
            // 
            this.scriptBackgroundWorker.WorkerReportsProgress = true;
            this.scriptBackgroundWorker.WorkerSupportsCancellation = true;
            this.scriptBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.scriptBackgroundWorker_DoWork);
            this.scriptBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.scriptBackgroundWorker_ProgressChanged);
            this.scriptBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.scriptBackgroundWorker_RunWorkerCompleted);
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.AllowCustomization = false;
            this.mainLayoutControl.Controls.Add(this.subCaptionLabelControl);
            this.mainLayoutControl.Controls.Add(this.captionLabelControl);
            this.mainLayoutControl.Controls.Add(this.xtraTabControl);
            this.mainLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2641, 188, 740, 759);
            this.mainLayoutControl.Root = this.layoutControlGroup2;
            this.mainLayoutControl.Size = new System.Drawing.Size(610, 522);
            this.mainLayoutControl.TabIndex = 1;
            this.mainLayoutControl.Text = "layoutControl2";
            // 
            // subCaptionLabelControl
            // 
            this.subCaptionLabelControl.AllowHtmlString = true;
            this.subCaptionLabelControl.Appearance.ForeColor = DevExpress.LookAndFeel.DXSkinColors.ForeColors.ControlText;
            this.subCaptionLabelControl.Appearance.Options.UseForeColor = true;
            this.subCaptionLabelControl.Appearance.Options.UseTextOptions = true;
            this.subCaptionLabelControl.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.subCaptionLabelControl.Location = new System.Drawing.Point(0, 40);
            this.subCaptionLabelControl.Name = "subCaptionLabelControl";
            this.subCaptionLabelControl.Size = new System.Drawing.Size(53, 13);
            this.subCaptionLabelControl.StyleController = this.mainLayoutControl;
            this.subCaptionLabelControl.TabIndex = 5;
            this.subCaptionLabelControl.Text = "Subcaption";
            this.subCaptionLabelControl.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.subCaptionLabelControl_HyperlinkClick);
            // 
            // captionLabelControl
            // 
            this.captionLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.captionLabelControl.Appearance.ForeColor = System.Drawing.Color.LightGray;
            this.captionLabelControl.Appearance.Options.UseFont = true;
            this.captionLabelControl.Appearance.Options.UseForeColor = true;
            this.captionLabelControl.Appearance.Options.UseTextOptions = true;
            this.captionLabelControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.captionLabelControl.Location = new System.Drawing.Point(0, 0);
            this.captionLabelControl.MaximumSize = new System.Drawing.Size(0, 30);
            this.captionLabelControl.MinimumSize = new System.Drawing.Size(0, 30);
            this.captionLabelControl.Name = "captionLabelControl";
            this.captionLabelControl.Size = new System.Drawing.Size(610, 30);
            this.captionLabelControl.StyleController = this.mainLayoutControl;
            this.captionLabelControl.TabIndex = 4;
            this.captionLabelControl.Text = "Caption";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.captionLabelControlLayoutControlItem,
            this.layoutControlItem3,
            this.layoutControlItem1,
            this.emptySpaceItem15});
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(610, 522);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // captionLabelControlLayoutControlItem
            // 
            this.captionLabelControlLayoutControlItem.Control = this.captionLabelControl;
            this.captionLabelControlLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.captionLabelControlLayoutControlItem.MaxSize = new System.Drawing.Size(0, 30);
            this.captionLabelControlLayoutControlItem.MinSize = new System.Drawing.Size(57, 30);
            this.captionLabelControlLayoutControlItem.Name = "captionLabelControlLayoutControlItem";
            this.captionLabelControlLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 5);
            this.captionLabelControlLayoutControlItem.Size = new System.Drawing.Size(610, 30);
            this.captionLabelControlLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.captionLabelControlLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.captionLabelControlLayoutControlItem.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.subCaptionLabelControl;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 30);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 10, 10);
            this.layoutControlItem3.Size = new System.Drawing.Size(610, 33);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.xtraTabControl;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 73);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(100, 22);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 2, 0);
            this.layoutControlItem1.Size = new System.Drawing.Size(610, 449);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem15
            // 
            this.emptySpaceItem15.AllowHotTrack = false;
            this.emptySpaceItem15.Location = new System.Drawing.Point(0, 63);
            this.emptySpaceItem15.MaxSize = new System.Drawing.Size(0, 10);
            this.emptySpaceItem15.MinSize = new System.Drawing.Size(104, 10);
            this.emptySpaceItem15.Name = "emptySpaceItem15";
            this.emptySpaceItem15.Size = new System.Drawing.Size(610, 10);
            this.emptySpaceItem15.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem15.TextSize = new System.Drawing.Size(0, 0);
            // 
            // RepositoryCreatorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainLayoutControl);
            this.Name = "RepositoryCreatorControl";
            this.Size = new System.Drawing.Size(610, 522);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.welcomeXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControl)).EndInit();
            this.loginLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.authenticationLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginHelpPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseHelpPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostHelpPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portPictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectMessageLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostHelpLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginHelpLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostLabelLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginLabelLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordLablelLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLabelLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseHelpLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseTextLoginLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLookUpEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostLabelLoginLayoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.hostTextLoginLayoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseHelpLoginLayoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.windowsAuthenticationLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationLayoutControlItem)).EndInit();
            this.upgradeXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.upgradeLayoutControl)).EndInit();
            this.upgradeLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.upgradeGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upgradeGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageUpgradeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridUpgradeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.refreshUpgradeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.message2UpgradeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.message3UpgradeLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem16)).EndInit();
            this.progressXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutControl)).EndInit();
            this.progressLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarProgressLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem17)).EndInit();
            this.errorXtraTabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorLayoutControl)).EndInit();
            this.errorLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageErrorLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exceptionsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.captionLabelControlLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem15)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components = null;
        private RepositoryCreatorXtraTabControl xtraTabControl;
        private RepositoryCreatorXtraTabPage welcomeXtraTabPage;
        private Brivitro.CustomControls.NonCustomizableLayoutControl loginLayoutControl;
        private DevExpress.XtraEditors.LookUpEdit authenticationLookUpEdit;
        private DevExpress.XtraEditors.LabelControl windowsAuthenticationLabelControl;
        private DevExpress.XtraEditors.CheckEdit passwordCheckEdit;
        private DevExpress.XtraEditors.LabelControl connectionModeLabelControl;
        private DevExpress.XtraEditors.LookUpEdit connectionModeLookUpEdit;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl passwordLabelControl;
        private DevExpress.XtraEditors.LabelControl loginLabelControl;
        private DevExpress.XtraEditors.LabelControl databaseLabelControl;
        private DevExpress.XtraEditors.LabelControl hostLabelControl;
        private DevExpress.XtraEditors.PictureEdit loginHelpPictureEdit;
        private ValbeRio.UserControls.ToolTipControllerUserControl customToolTipController;
        private DevExpress.XtraEditors.PictureEdit databaseHelpPictureEdit;
        private DevExpress.XtraEditors.PictureEdit hostHelpPictureEdit;
        private DevExpress.XtraEditors.LabelControl connectMessageLabelControl;
        private DevExpress.XtraEditors.TextEdit databaseTextEdit;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.TextEdit loginTextEdit;
        private DevExpress.XtraEditors.TextEdit hostTextEdit;
        private DevExpress.XtraEditors.LabelControl portLabelControl;
        private DevExpress.XtraEditors.TextEdit portTextEdit;
        private DevExpress.XtraEditors.PictureEdit portPictureEdit;
        private DevExpress.XtraEditors.LabelControl defaultPortLabelControl;
        private DevExpress.XtraLayout.LayoutControlGroup loginLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem hostTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem connectMessageLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem hostHelpLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginHelpLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem hostLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordLablelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseLabelLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseHelpLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseTextLoginLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
        private DevExpress.XtraLayout.LayoutControlItem connectionModeLookUpEditLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem connectionModeLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraLayout.LayoutControlItem hostLabelLoginLayoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem hostTextLoginLayoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem databaseHelpLoginLayoutControlItem1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem16;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem8;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem9;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem10;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem11;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem12;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem13;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem14;
        private DevExpress.XtraLayout.LayoutControlItem windowsAuthenticationLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraLayout.LayoutControlItem authenticationLayoutControlItem;
        private RepositoryCreatorXtraTabPage upgradeXtraTabPage;
        private Brivitro.CustomControls.NonCustomizableLayoutControl upgradeLayoutControl;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SimpleButton refreshButton;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraGrid.GridControl upgradeGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView upgradeGridView;
        private DevExpress.XtraGrid.Columns.GridColumn hostUpgradeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn loginUpgradeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn applicationUpgradeGridColumn;
        private DevExpress.XtraEditors.LabelControl upgradeMessageLabel;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem messageUpgradeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem gridUpgradeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem refreshUpgradeLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem message2UpgradeLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.LayoutControlItem message3UpgradeLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem16;
        private RepositoryCreatorXtraTabPage progressXtraTabPage;
        private Brivitro.CustomControls.NonCustomizableLayoutControl progressLayoutControl;
        private DevExpress.XtraEditors.ProgressBarControl progressBarControl;
        private DevExpress.XtraLayout.LayoutControlGroup progressLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem progressBarProgressLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem17;
        private RepositoryCreatorXtraTabPage errorXtraTabPage;
        private Brivitro.CustomControls.NonCustomizableLayoutControl errorLayoutControl;
        private DevExpress.XtraEditors.MemoEdit exceptionsTextBox;
        private DevExpress.XtraEditors.LabelControl scriptMessageLabel;
        private DevExpress.XtraLayout.LayoutControlGroup errorLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem messageErrorLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem exceptionsLayoutControlItem;
        private RepositoryCreatorXtraTabPage completionXtraTabPage;
        private System.ComponentModel.BackgroundWorker scriptBackgroundWorker;
        private Brivitro.CustomControls.NonCustomizableLayoutControl mainLayoutControl;
        private DevExpress.XtraEditors.LabelControl subCaptionLabelControl;
        private DevExpress.XtraEditors.LabelControl captionLabelControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem captionLabelControlLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem15;

    }
}
