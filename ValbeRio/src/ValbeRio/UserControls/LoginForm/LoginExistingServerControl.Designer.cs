namespace ValbeRio.UserControls.LoginForm
{
    partial class LoginExistingServerControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginExistingServerControl));
            this.menuImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.layoutControl1 = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.layoutControl4 = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.authenticationLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.windowsAuthenticationLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.passwordLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.connectionModeLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.databaseLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.loginLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.portLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.serverNameLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.databaseButtonEdit = new DevExpress.XtraEditors.ButtonEdit();
            this.passwordCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.connectionModeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
            this.serverNameTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.loginTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.portTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.defaultPortLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.detailsLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup7 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.serverNameTextEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.loginTextEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordTextEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.connectionModeLookUpEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.portTextEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.passwordCheckEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseButtonEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.portEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.defaultPortLabelControlLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.portWindowsAuthenticationSeparatorEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.savePasswordDatabaseSeparatorEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.detailsLabelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.serverNameLabelControlLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.portLabelControlLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.databaseLabelControlLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.connectionModeLabelControlLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem4 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.authenticationLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.titleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.layoutControlGroup2 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem19 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem10 = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem6 = new DevExpress.XtraLayout.EmptySpaceItem();
            ((System.ComponentModel.ISupportInitialize)(this.menuImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).BeginInit();
            this.layoutControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseButtonEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLookUpEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameTextEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLookUpEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordCheckEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseButtonEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultPortLabelControlLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portWindowsAuthenticationSeparatorEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.savePasswordDatabaseSeparatorEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsLabelLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameLabelControlLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portLabelControlLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLabelControlLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLabelControlLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).BeginInit();
            this.SuspendLayout();
            // 
            // menuImageCollection
            // 
            this.menuImageCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.menuImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("menuImageCollection.ImageStream")));
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.documentation_32, "documentation_32", typeof(global::ValbeRio.Properties.Resources), 0);
            this.menuImageCollection.Images.SetKeyName(0, "documentation_32");
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.repository_32, "repository_32", typeof(global::ValbeRio.Properties.Resources), 1);
            this.menuImageCollection.Images.SetKeyName(1, "repository_32");
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.documentation_open_32, "documentation_open_32", typeof(global::ValbeRio.Properties.Resources), 2);
            this.menuImageCollection.Images.SetKeyName(2, "documentation_open_32");
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.repository_connect_32, "repository_connect_32", typeof(global::ValbeRio.Properties.Resources), 3);
            this.menuImageCollection.Images.SetKeyName(3, "repository_connect_32");
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.repository_add_32, "repository_add_32", typeof(global::ValbeRio.Properties.Resources), 4);
            this.menuImageCollection.Images.SetKeyName(4, "repository_add_32");
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.documentation_new_32, "documentation_new_32", typeof(global::ValbeRio.Properties.Resources), 5);
            this.menuImageCollection.Images.SetKeyName(5, "documentation_new_32");
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomization = false;
            this.layoutControl1.Controls.Add(this.layoutControl4);
            this.layoutControl1.Controls.Add(this.titleLabelControl);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Margin = new System.Windows.Forms.Padding(0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2840, 600, 505, 450);
            this.layoutControl1.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl1.Root = this.layoutControlGroup2;
            this.layoutControl1.Size = new System.Drawing.Size(661, 503);
            this.layoutControl1.TabIndex = 1;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // layoutControl4
            // 
            this.layoutControl4.AllowCustomization = false;
            this.layoutControl4.Controls.Add(this.authenticationLookUpEdit);
            this.layoutControl4.Controls.Add(this.windowsAuthenticationLabelControl);
            this.layoutControl4.Controls.Add(this.passwordLabelControl);
            this.layoutControl4.Controls.Add(this.connectionModeLabelControl);
            this.layoutControl4.Controls.Add(this.databaseLabelControl);
            this.layoutControl4.Controls.Add(this.loginLabelControl);
            this.layoutControl4.Controls.Add(this.portLabelControl);
            this.layoutControl4.Controls.Add(this.serverNameLabelControl);
            this.layoutControl4.Controls.Add(this.databaseButtonEdit);
            this.layoutControl4.Controls.Add(this.passwordCheckEdit);
            this.layoutControl4.Controls.Add(this.connectionModeLookUpEdit);
            this.layoutControl4.Controls.Add(this.serverNameTextEdit);
            this.layoutControl4.Controls.Add(this.loginTextEdit);
            this.layoutControl4.Controls.Add(this.passwordTextEdit);
            this.layoutControl4.Controls.Add(this.portTextEdit);
            this.layoutControl4.Controls.Add(this.defaultPortLabelControl);
            this.layoutControl4.Controls.Add(this.detailsLabelControl);
            this.layoutControl4.Location = new System.Drawing.Point(2, 100);
            this.layoutControl4.Name = "layoutControl4";
            this.layoutControl4.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(2624, 400, 609, 652);
            this.layoutControl4.OptionsFocus.EnableAutoTabOrder = false;
            this.layoutControl4.Root = this.layoutControlGroup7;
            this.layoutControl4.Size = new System.Drawing.Size(657, 401);
            this.layoutControl4.TabIndex = 0;
            this.layoutControl4.Text = "layoutControl4";
            // 
            // authenticationLookUpEdit
            // 
            this.authenticationLookUpEdit.Location = new System.Drawing.Point(127, 77);
            this.authenticationLookUpEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.authenticationLookUpEdit.Name = "authenticationLookUpEdit";
            this.authenticationLookUpEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.authenticationLookUpEdit.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("type", "Type")});
            this.authenticationLookUpEdit.Properties.DisplayMember = "type";
            this.authenticationLookUpEdit.Properties.ValueMember = "id";
            this.authenticationLookUpEdit.Properties.ShowFooter = false;
            this.authenticationLookUpEdit.Properties.ShowHeader = false;
            this.authenticationLookUpEdit.Properties.ShowLines = false;
            this.authenticationLookUpEdit.Size = new System.Drawing.Size(300, 20);
            this.authenticationLookUpEdit.StyleController = this.layoutControl4;
            this.authenticationLookUpEdit.TabIndex = 39;
            this.authenticationLookUpEdit.EditValueChanged += new System.EventHandler(this.authenticationLookUpEdit_EditValueChanged);
            // 
            // windowsAuthenticationLabelControl
            // 
            this.windowsAuthenticationLabelControl.Location = new System.Drawing.Point(2, 77);
            this.windowsAuthenticationLabelControl.Name = "windowsAuthenticationLabelControl";
            this.windowsAuthenticationLabelControl.Size = new System.Drawing.Size(121, 26);
            this.windowsAuthenticationLabelControl.StyleController = this.layoutControl4;
            this.windowsAuthenticationLabelControl.TabIndex = 38;
            this.windowsAuthenticationLabelControl.Text = "Authentication:";
            // 
            // passwordLabelControl
            // 
            this.passwordLabelControl.Location = new System.Drawing.Point(2, 137);
            this.passwordLabelControl.Name = "passwordLabelControl";
            this.passwordLabelControl.Size = new System.Drawing.Size(121, 26);
            this.passwordLabelControl.StyleController = this.layoutControl4;
            this.passwordLabelControl.TabIndex = 37;
            this.passwordLabelControl.Text = "Password:";
            // 
            // connectionModeLabelControl
            // 
            this.connectionModeLabelControl.Location = new System.Drawing.Point(2, 242);
            this.connectionModeLabelControl.Name = "connectionModeLabelControl";
            this.connectionModeLabelControl.Size = new System.Drawing.Size(121, 26);
            this.connectionModeLabelControl.StyleController = this.layoutControl4;
            this.connectionModeLabelControl.TabIndex = 36;
            this.connectionModeLabelControl.Text = "Connection mode:";
            // 
            // databaseLabelControl
            // 
            this.databaseLabelControl.Location = new System.Drawing.Point(2, 212);
            this.databaseLabelControl.Name = "databaseLabelControl";
            this.databaseLabelControl.Size = new System.Drawing.Size(121, 26);
            this.databaseLabelControl.StyleController = this.layoutControl4;
            this.databaseLabelControl.TabIndex = 35;
            this.databaseLabelControl.Text = "Database:";
            // 
            // loginLabelControl
            // 
            this.loginLabelControl.Location = new System.Drawing.Point(2, 107);
            this.loginLabelControl.Name = "loginLabelControl";
            this.loginLabelControl.Size = new System.Drawing.Size(121, 26);
            this.loginLabelControl.StyleController = this.layoutControl4;
            this.loginLabelControl.TabIndex = 33;
            this.loginLabelControl.Text = "Login:";
            // 
            // portLabelControl
            // 
            this.portLabelControl.Location = new System.Drawing.Point(2, 32);
            this.portLabelControl.Name = "portLabelControl";
            this.portLabelControl.Size = new System.Drawing.Size(121, 26);
            this.portLabelControl.StyleController = this.layoutControl4;
            this.portLabelControl.TabIndex = 32;
            this.portLabelControl.Text = "Port:";
            // 
            // serverNameLabelControl
            // 
            this.serverNameLabelControl.Location = new System.Drawing.Point(2, 2);
            this.serverNameLabelControl.Name = "serverNameLabelControl";
            this.serverNameLabelControl.Size = new System.Drawing.Size(121, 26);
            this.serverNameLabelControl.StyleController = this.layoutControl4;
            this.serverNameLabelControl.TabIndex = 31;
            this.serverNameLabelControl.Text = "Server name:";
            // 
            // databaseButtonEdit
            // 
            this.databaseButtonEdit.Location = new System.Drawing.Point(127, 215);
            this.databaseButtonEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.databaseButtonEdit.Name = "databaseButtonEdit";
            this.databaseButtonEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.databaseButtonEdit.Size = new System.Drawing.Size(300, 20);
            this.databaseButtonEdit.StyleController = this.layoutControl4;
            this.databaseButtonEdit.TabIndex = 6;
            this.databaseButtonEdit.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.databaseButtonEdit_ButtonClick);
            this.databaseButtonEdit.EditValueChanged += new System.EventHandler(this.databaseButtonEdit_EditValueChanged);
            // 
            // passwordCheckEdit
            // 
            this.passwordCheckEdit.Location = new System.Drawing.Point(127, 170);
            this.passwordCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.passwordCheckEdit.MaximumSize = new System.Drawing.Size(100, 0);
            this.passwordCheckEdit.Name = "passwordCheckEdit";
            this.passwordCheckEdit.Properties.Caption = "Save password";
            this.passwordCheckEdit.Size = new System.Drawing.Size(100, 20);
            this.passwordCheckEdit.StyleController = this.layoutControl4;
            this.passwordCheckEdit.TabIndex = 5;
            // 
            // connectionModeLookUpEdit
            // 
            this.connectionModeLookUpEdit.Location = new System.Drawing.Point(127, 245);
            this.connectionModeLookUpEdit.MaximumSize = new System.Drawing.Size(300, 20);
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
            this.connectionModeLookUpEdit.StyleController = this.layoutControl4;
            this.connectionModeLookUpEdit.TabIndex = 7;
            // 
            // serverNameTextEdit
            // 
            this.serverNameTextEdit.Location = new System.Drawing.Point(127, 5);
            this.serverNameTextEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.serverNameTextEdit.Name = "serverNameTextEdit";
            this.serverNameTextEdit.Size = new System.Drawing.Size(300, 20);
            this.serverNameTextEdit.StyleController = this.layoutControl4;
            this.serverNameTextEdit.TabIndex = 0;
            this.serverNameTextEdit.EditValueChanged += new System.EventHandler(this.hostTextEdit_EditValueChanged);
            this.serverNameTextEdit.Enter += new System.EventHandler(this.fullTextSelectionTextEdit_Enter);
            // 
            // loginTextEdit
            // 
            this.loginTextEdit.Location = new System.Drawing.Point(127, 110);
            this.loginTextEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.loginTextEdit.Name = "loginTextEdit";
            this.loginTextEdit.Size = new System.Drawing.Size(300, 20);
            this.loginTextEdit.StyleController = this.layoutControl4;
            this.loginTextEdit.TabIndex = 3;
            this.loginTextEdit.EditValueChanged += new System.EventHandler(this.loginTextEdit_EditValueChanged);
            this.loginTextEdit.Enter += new System.EventHandler(this.fullTextSelectionTextEdit_Enter);
            // 
            // passwordTextEdit
            // 
            this.passwordTextEdit.Location = new System.Drawing.Point(127, 140);
            this.passwordTextEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.passwordTextEdit.Name = "passwordTextEdit";
            this.passwordTextEdit.Properties.UseSystemPasswordChar = true;
            this.passwordTextEdit.Size = new System.Drawing.Size(300, 20);
            this.passwordTextEdit.StyleController = this.layoutControl4;
            this.passwordTextEdit.TabIndex = 4;
            this.passwordTextEdit.Enter += new System.EventHandler(this.fullTextSelectionTextEdit_Enter);
            // 
            // portTextEdit
            // 
            this.portTextEdit.Location = new System.Drawing.Point(127, 35);
            this.portTextEdit.MaximumSize = new System.Drawing.Size(300, 20);
            this.portTextEdit.MinimumSize = new System.Drawing.Size(300, 20);
            this.portTextEdit.Name = "portTextEdit";
            this.portTextEdit.Properties.Mask.EditMask = "\\d+";
            this.portTextEdit.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.portTextEdit.Properties.Mask.ShowPlaceHolders = false;
            this.portTextEdit.Properties.MaxLength = 5;
            this.portTextEdit.Size = new System.Drawing.Size(300, 20);
            this.portTextEdit.StyleController = this.layoutControl4;
            this.portTextEdit.TabIndex = 1;
            this.portTextEdit.EditValueChanged += new System.EventHandler(this.portTextEdit_EditValueChanged);
            // 
            // defaultPortLabelControl
            // 
            this.defaultPortLabelControl.AllowHtmlString = true;
            this.defaultPortLabelControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.defaultPortLabelControl.Location = new System.Drawing.Point(437, 38);
            this.defaultPortLabelControl.Name = "defaultPortLabelControl";
            this.defaultPortLabelControl.Size = new System.Drawing.Size(34, 13);
            this.defaultPortLabelControl.StyleController = this.layoutControl4;
            this.defaultPortLabelControl.TabIndex = 1;
            this.defaultPortLabelControl.Text = "<href>default</href>";
            this.defaultPortLabelControl.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.defaultPortLabelControl_HyperlinkClick);
            // 
            // detailsLabelControl
            // 
            this.detailsLabelControl.AllowHtmlString = true;
            this.detailsLabelControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.detailsLabelControl.Location = new System.Drawing.Point(2, 287);
            this.detailsLabelControl.MaximumSize = new System.Drawing.Size(0, 20);
            this.detailsLabelControl.MinimumSize = new System.Drawing.Size(100, 20);
            this.detailsLabelControl.Name = "detailsLabelControl";
            this.detailsLabelControl.Size = new System.Drawing.Size(100, 20);
            this.detailsLabelControl.StyleController = this.layoutControl4;
            this.detailsLabelControl.TabIndex = 8;
            this.detailsLabelControl.Text = "<href>Hide details</href>";
            this.detailsLabelControl.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.detailsLabelControl_HyperlinkClick);
            // 
            // layoutControlGroup7
            // 
            this.layoutControlGroup7.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup7.GroupBordersVisible = false;
            this.layoutControlGroup7.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.serverNameTextEditLayoutControlItem,
            this.loginTextEditLayoutControlItem,
            this.passwordTextEditLayoutControlItem,
            this.connectionModeLookUpEditLayoutControlItem,
            this.portTextEditLayoutControlItem,
            this.passwordCheckEditLayoutControlItem,
            this.databaseButtonEditLayoutControlItem,
            this.portEmptySpaceItem,
            this.defaultPortLabelControlLayoutControlItem,
            this.portWindowsAuthenticationSeparatorEmptySpaceItem,
            this.savePasswordDatabaseSeparatorEmptySpaceItem,
            this.detailsLabelLayoutControlItem,
            this.emptySpaceItem2,
            this.emptySpaceItem3,
            this.serverNameLabelControlLayoutControlItem,
            this.portLabelControlLayoutControlItem,
            this.layoutControlItem3,
            this.databaseLabelControlLayoutControlItem,
            this.connectionModeLabelControlLayoutControlItem,
            this.layoutControlItem4,
            this.layoutControlItem1,
            this.emptySpaceItem5,
            this.authenticationLayoutControlItem});
            this.layoutControlGroup7.Name = "Root";
            this.layoutControlGroup7.OptionsItemText.TextToControlDistance = 12;
            this.layoutControlGroup7.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup7.Size = new System.Drawing.Size(657, 401);
            this.layoutControlGroup7.TextVisible = false;
            // 
            // serverNameTextEditLayoutControlItem
            // 
            this.serverNameTextEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.serverNameTextEditLayoutControlItem.Control = this.serverNameTextEdit;
            this.serverNameTextEditLayoutControlItem.Location = new System.Drawing.Point(125, 0);
            this.serverNameTextEditLayoutControlItem.MaxSize = new System.Drawing.Size(0, 30);
            this.serverNameTextEditLayoutControlItem.MinSize = new System.Drawing.Size(183, 30);
            this.serverNameTextEditLayoutControlItem.Name = "serverNameTextEditLayoutControlItem";
            this.serverNameTextEditLayoutControlItem.Size = new System.Drawing.Size(532, 30);
            this.serverNameTextEditLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.serverNameTextEditLayoutControlItem.Text = "Server name:";
            this.serverNameTextEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.serverNameTextEditLayoutControlItem.TextVisible = false;
            // 
            // loginTextEditLayoutControlItem
            // 
            this.loginTextEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.loginTextEditLayoutControlItem.Control = this.loginTextEdit;
            this.loginTextEditLayoutControlItem.Location = new System.Drawing.Point(125, 105);
            this.loginTextEditLayoutControlItem.MaxSize = new System.Drawing.Size(0, 30);
            this.loginTextEditLayoutControlItem.MinSize = new System.Drawing.Size(1, 30);
            this.loginTextEditLayoutControlItem.Name = "layoutControlItem3";
            this.loginTextEditLayoutControlItem.Size = new System.Drawing.Size(532, 30);
            this.loginTextEditLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.loginTextEditLayoutControlItem.Text = "Login:";
            this.loginTextEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.loginTextEditLayoutControlItem.TextVisible = false;
            // 
            // passwordTextEditLayoutControlItem
            // 
            this.passwordTextEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.passwordTextEditLayoutControlItem.Control = this.passwordTextEdit;
            this.passwordTextEditLayoutControlItem.Location = new System.Drawing.Point(125, 135);
            this.passwordTextEditLayoutControlItem.MaxSize = new System.Drawing.Size(0, 30);
            this.passwordTextEditLayoutControlItem.MinSize = new System.Drawing.Size(1, 30);
            this.passwordTextEditLayoutControlItem.Name = "layoutControlItem4";
            this.passwordTextEditLayoutControlItem.Size = new System.Drawing.Size(532, 30);
            this.passwordTextEditLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.passwordTextEditLayoutControlItem.Text = "Password:";
            this.passwordTextEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.passwordTextEditLayoutControlItem.TextVisible = false;
            // 
            // connectionModeLookUpEditLayoutControlItem
            // 
            this.connectionModeLookUpEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.connectionModeLookUpEditLayoutControlItem.Control = this.connectionModeLookUpEdit;
            this.connectionModeLookUpEditLayoutControlItem.CustomizationFormText = "Connection mode:";
            this.connectionModeLookUpEditLayoutControlItem.Location = new System.Drawing.Point(125, 240);
            this.connectionModeLookUpEditLayoutControlItem.Name = "connectionModeLookUpEditLayoutControlItem";
            this.connectionModeLookUpEditLayoutControlItem.Size = new System.Drawing.Size(532, 30);
            this.connectionModeLookUpEditLayoutControlItem.Text = "Connection mode:";
            this.connectionModeLookUpEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.connectionModeLookUpEditLayoutControlItem.TextVisible = false;
            // 
            // portTextEditLayoutControlItem
            // 
            this.portTextEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.portTextEditLayoutControlItem.Control = this.portTextEdit;
            this.portTextEditLayoutControlItem.CustomizationFormText = "Server name:";
            this.portTextEditLayoutControlItem.Location = new System.Drawing.Point(125, 30);
            this.portTextEditLayoutControlItem.MaxSize = new System.Drawing.Size(310, 24);
            this.portTextEditLayoutControlItem.MinSize = new System.Drawing.Size(310, 20);
            this.portTextEditLayoutControlItem.Name = "portTextEditLayoutControlItem";
            this.portTextEditLayoutControlItem.Size = new System.Drawing.Size(310, 30);
            this.portTextEditLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.portTextEditLayoutControlItem.Text = "Port:";
            this.portTextEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.portTextEditLayoutControlItem.TextVisible = false;
            // 
            // passwordCheckEditLayoutControlItem
            // 
            this.passwordCheckEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.passwordCheckEditLayoutControlItem.Control = this.passwordCheckEdit;
            this.passwordCheckEditLayoutControlItem.Location = new System.Drawing.Point(125, 165);
            this.passwordCheckEditLayoutControlItem.MaxSize = new System.Drawing.Size(0, 30);
            this.passwordCheckEditLayoutControlItem.MinSize = new System.Drawing.Size(1, 30);
            this.passwordCheckEditLayoutControlItem.Name = "passwordCheckEditLayoutControlItem";
            this.passwordCheckEditLayoutControlItem.Size = new System.Drawing.Size(532, 30);
            this.passwordCheckEditLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.passwordCheckEditLayoutControlItem.Text = "Save password:";
            this.passwordCheckEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.passwordCheckEditLayoutControlItem.TextVisible = false;
            // 
            // databaseButtonEditLayoutControlItem
            // 
            this.databaseButtonEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.databaseButtonEditLayoutControlItem.Control = this.databaseButtonEdit;
            this.databaseButtonEditLayoutControlItem.CustomizationFormText = "Database:";
            this.databaseButtonEditLayoutControlItem.Location = new System.Drawing.Point(125, 210);
            this.databaseButtonEditLayoutControlItem.Name = "databaseButtonEditLayoutControlItem";
            this.databaseButtonEditLayoutControlItem.Size = new System.Drawing.Size(532, 30);
            this.databaseButtonEditLayoutControlItem.Text = "Database:";
            this.databaseButtonEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.databaseButtonEditLayoutControlItem.TextVisible = false;
            // 
            // portEmptySpaceItem
            // 
            this.portEmptySpaceItem.AllowHotTrack = false;
            this.portEmptySpaceItem.Location = new System.Drawing.Point(473, 30);
            this.portEmptySpaceItem.Name = "portEmptySpaceItem";
            this.portEmptySpaceItem.Size = new System.Drawing.Size(184, 30);
            this.portEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // defaultPortLabelControlLayoutControlItem
            // 
            this.defaultPortLabelControlLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.defaultPortLabelControlLayoutControlItem.Control = this.defaultPortLabelControl;
            this.defaultPortLabelControlLayoutControlItem.CustomizationFormText = "layoutControlItem16";
            this.defaultPortLabelControlLayoutControlItem.Location = new System.Drawing.Point(435, 30);
            this.defaultPortLabelControlLayoutControlItem.Name = "defaultPortLabelControlLayoutControlItem";
            this.defaultPortLabelControlLayoutControlItem.Size = new System.Drawing.Size(38, 30);
            this.defaultPortLabelControlLayoutControlItem.Text = "layoutControlItem16";
            this.defaultPortLabelControlLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.defaultPortLabelControlLayoutControlItem.TextVisible = false;
            // 
            // portWindowsAuthenticationSeparatorEmptySpaceItem
            // 
            this.portWindowsAuthenticationSeparatorEmptySpaceItem.AllowHotTrack = false;
            this.portWindowsAuthenticationSeparatorEmptySpaceItem.Location = new System.Drawing.Point(0, 60);
            this.portWindowsAuthenticationSeparatorEmptySpaceItem.MaxSize = new System.Drawing.Size(0, 15);
            this.portWindowsAuthenticationSeparatorEmptySpaceItem.MinSize = new System.Drawing.Size(104, 15);
            this.portWindowsAuthenticationSeparatorEmptySpaceItem.Name = "portWindowsAuthenticationSeparatorEmptySpaceItem";
            this.portWindowsAuthenticationSeparatorEmptySpaceItem.Size = new System.Drawing.Size(657, 15);
            this.portWindowsAuthenticationSeparatorEmptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.portWindowsAuthenticationSeparatorEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // savePasswordDatabaseSeparatorEmptySpaceItem
            // 
            this.savePasswordDatabaseSeparatorEmptySpaceItem.AllowHotTrack = false;
            this.savePasswordDatabaseSeparatorEmptySpaceItem.Location = new System.Drawing.Point(0, 195);
            this.savePasswordDatabaseSeparatorEmptySpaceItem.MaxSize = new System.Drawing.Size(0, 15);
            this.savePasswordDatabaseSeparatorEmptySpaceItem.MinSize = new System.Drawing.Size(104, 15);
            this.savePasswordDatabaseSeparatorEmptySpaceItem.Name = "savePasswordDatabaseSeparatorEmptySpaceItem";
            this.savePasswordDatabaseSeparatorEmptySpaceItem.Size = new System.Drawing.Size(657, 15);
            this.savePasswordDatabaseSeparatorEmptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.savePasswordDatabaseSeparatorEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // detailsLabelLayoutControlItem
            // 
            this.detailsLabelLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.detailsLabelLayoutControlItem.Control = this.detailsLabelControl;
            this.detailsLabelLayoutControlItem.ControlAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.detailsLabelLayoutControlItem.CustomizationFormText = "detailsLabelLayoutControlItem";
            this.detailsLabelLayoutControlItem.Location = new System.Drawing.Point(0, 285);
            this.detailsLabelLayoutControlItem.MaxSize = new System.Drawing.Size(0, 24);
            this.detailsLabelLayoutControlItem.MinSize = new System.Drawing.Size(1, 24);
            this.detailsLabelLayoutControlItem.Name = "detailsLabelLayoutControlItem";
            this.detailsLabelLayoutControlItem.Size = new System.Drawing.Size(657, 24);
            this.detailsLabelLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.detailsLabelLayoutControlItem.Text = " ";
            this.detailsLabelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.detailsLabelLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 309);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(657, 92);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(0, 270);
            this.emptySpaceItem3.MaxSize = new System.Drawing.Size(0, 15);
            this.emptySpaceItem3.MinSize = new System.Drawing.Size(104, 15);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(657, 15);
            this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // serverNameLabelControlLayoutControlItem
            // 
            this.serverNameLabelControlLayoutControlItem.Control = this.serverNameLabelControl;
            this.serverNameLabelControlLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.serverNameLabelControlLayoutControlItem.MaxSize = new System.Drawing.Size(125, 30);
            this.serverNameLabelControlLayoutControlItem.MinSize = new System.Drawing.Size(125, 30);
            this.serverNameLabelControlLayoutControlItem.Name = "serverNameLabelControlLayoutControlItem";
            this.serverNameLabelControlLayoutControlItem.Size = new System.Drawing.Size(125, 30);
            this.serverNameLabelControlLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.serverNameLabelControlLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.serverNameLabelControlLayoutControlItem.TextVisible = false;
            // 
            // portLabelControlLayoutControlItem
            // 
            this.portLabelControlLayoutControlItem.Control = this.portLabelControl;
            this.portLabelControlLayoutControlItem.Location = new System.Drawing.Point(0, 30);
            this.portLabelControlLayoutControlItem.MaxSize = new System.Drawing.Size(125, 30);
            this.portLabelControlLayoutControlItem.MinSize = new System.Drawing.Size(125, 30);
            this.portLabelControlLayoutControlItem.Name = "portLabelControlLayoutControlItem";
            this.portLabelControlLayoutControlItem.Size = new System.Drawing.Size(125, 30);
            this.portLabelControlLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.portLabelControlLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.portLabelControlLayoutControlItem.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.loginLabelControl;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 105);
            this.layoutControlItem3.MaxSize = new System.Drawing.Size(125, 30);
            this.layoutControlItem3.MinSize = new System.Drawing.Size(125, 30);
            this.layoutControlItem3.Name = "item0";
            this.layoutControlItem3.Size = new System.Drawing.Size(125, 30);
            this.layoutControlItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // databaseLabelControlLayoutControlItem
            // 
            this.databaseLabelControlLayoutControlItem.Control = this.databaseLabelControl;
            this.databaseLabelControlLayoutControlItem.Location = new System.Drawing.Point(0, 210);
            this.databaseLabelControlLayoutControlItem.MaxSize = new System.Drawing.Size(125, 30);
            this.databaseLabelControlLayoutControlItem.MinSize = new System.Drawing.Size(125, 30);
            this.databaseLabelControlLayoutControlItem.Name = "databaseLabelControlLayoutControlItem";
            this.databaseLabelControlLayoutControlItem.Size = new System.Drawing.Size(125, 30);
            this.databaseLabelControlLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.databaseLabelControlLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.databaseLabelControlLayoutControlItem.TextVisible = false;
            // 
            // connectionModeLabelControlLayoutControlItem
            // 
            this.connectionModeLabelControlLayoutControlItem.Control = this.connectionModeLabelControl;
            this.connectionModeLabelControlLayoutControlItem.Location = new System.Drawing.Point(0, 240);
            this.connectionModeLabelControlLayoutControlItem.MaxSize = new System.Drawing.Size(125, 30);
            this.connectionModeLabelControlLayoutControlItem.MinSize = new System.Drawing.Size(125, 30);
            this.connectionModeLabelControlLayoutControlItem.Name = "connectionModeLabelControlLayoutControlItem";
            this.connectionModeLabelControlLayoutControlItem.Size = new System.Drawing.Size(125, 30);
            this.connectionModeLabelControlLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.connectionModeLabelControlLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.connectionModeLabelControlLayoutControlItem.TextVisible = false;
            // 
            // layoutControlItem4
            // 
            this.layoutControlItem4.Control = this.passwordLabelControl;
            this.layoutControlItem4.Location = new System.Drawing.Point(0, 135);
            this.layoutControlItem4.MaxSize = new System.Drawing.Size(125, 30);
            this.layoutControlItem4.MinSize = new System.Drawing.Size(125, 30);
            this.layoutControlItem4.Name = "item1";
            this.layoutControlItem4.Size = new System.Drawing.Size(125, 30);
            this.layoutControlItem4.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem4.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem4.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.windowsAuthenticationLabelControl;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 75);
            this.layoutControlItem1.MaxSize = new System.Drawing.Size(125, 30);
            this.layoutControlItem1.MinSize = new System.Drawing.Size(125, 30);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(125, 30);
            this.layoutControlItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // emptySpaceItem5
            // 
            this.emptySpaceItem5.AllowHotTrack = false;
            this.emptySpaceItem5.Location = new System.Drawing.Point(0, 165);
            this.emptySpaceItem5.MaxSize = new System.Drawing.Size(125, 30);
            this.emptySpaceItem5.MinSize = new System.Drawing.Size(125, 30);
            this.emptySpaceItem5.Name = "emptySpaceItem5";
            this.emptySpaceItem5.Size = new System.Drawing.Size(125, 30);
            this.emptySpaceItem5.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
            // 
            // authenticationLayoutControlItem
            // 
            this.authenticationLayoutControlItem.Control = this.authenticationLookUpEdit;
            this.authenticationLayoutControlItem.Location = new System.Drawing.Point(125, 75);
            this.authenticationLayoutControlItem.MaxSize = new System.Drawing.Size(0, 30);
            this.authenticationLayoutControlItem.MinSize = new System.Drawing.Size(54, 30);
            this.authenticationLayoutControlItem.Name = "authenticationLayoutControlItem";
            this.authenticationLayoutControlItem.Size = new System.Drawing.Size(532, 30);
            this.authenticationLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.authenticationLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.authenticationLayoutControlItem.TextVisible = false;
            // 
            // titleLabelControl
            // 
            this.titleLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.titleLabelControl.Appearance.ForeColor = System.Drawing.Color.LightGray;
            this.titleLabelControl.Appearance.Options.UseFont = true;
            this.titleLabelControl.Appearance.Options.UseForeColor = true;
            this.titleLabelControl.AutoEllipsis = true;
            this.titleLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.titleLabelControl.Location = new System.Drawing.Point(0, 0);
            this.titleLabelControl.MaximumSize = new System.Drawing.Size(0, 26);
            this.titleLabelControl.MinimumSize = new System.Drawing.Size(0, 26);
            this.titleLabelControl.Name = "titleLabelControl";
            this.titleLabelControl.Size = new System.Drawing.Size(661, 26);
            this.titleLabelControl.StyleController = this.layoutControl1;
            this.titleLabelControl.TabIndex = 0;
            this.titleLabelControl.Text = "Connect to repository";
            // 
            // layoutControlGroup2
            // 
            this.layoutControlGroup2.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup2.GroupBordersVisible = false;
            this.layoutControlGroup2.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem19,
            this.layoutControlItem10,
            this.emptySpaceItem1,
            this.emptySpaceItem6});
            this.layoutControlGroup2.Name = "Root";
            this.layoutControlGroup2.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.layoutControlGroup2.Size = new System.Drawing.Size(661, 503);
            this.layoutControlGroup2.TextVisible = false;
            // 
            // layoutControlItem19
            // 
            this.layoutControlItem19.Control = this.titleLabelControl;
            this.layoutControlItem19.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem19.MaxSize = new System.Drawing.Size(0, 30);
            this.layoutControlItem19.MinSize = new System.Drawing.Size(123, 30);
            this.layoutControlItem19.Name = "layoutControlItem19";
            this.layoutControlItem19.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 5);
            this.layoutControlItem19.Size = new System.Drawing.Size(661, 30);
            this.layoutControlItem19.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.layoutControlItem19.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem19.TextVisible = false;
            // 
            // layoutControlItem10
            // 
            this.layoutControlItem10.Control = this.layoutControl4;
            this.layoutControlItem10.Location = new System.Drawing.Point(0, 98);
            this.layoutControlItem10.Name = "layoutControlItem10";
            this.layoutControlItem10.Size = new System.Drawing.Size(661, 405);
            this.layoutControlItem10.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem10.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 63);
            this.emptySpaceItem1.MaxSize = new System.Drawing.Size(0, 35);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(104, 35);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(661, 35);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem6
            // 
            this.emptySpaceItem6.AllowHotTrack = false;
            this.emptySpaceItem6.Location = new System.Drawing.Point(0, 30);
            this.emptySpaceItem6.MaxSize = new System.Drawing.Size(0, 33);
            this.emptySpaceItem6.MinSize = new System.Drawing.Size(104, 33);
            this.emptySpaceItem6.Name = "emptySpaceItem6";
            this.emptySpaceItem6.Size = new System.Drawing.Size(661, 33);
            this.emptySpaceItem6.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem6.TextSize = new System.Drawing.Size(0, 0);
            // 
            // LoginExistingServerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControl1);
            this.Name = "LoginExistingServerControl";
            this.Size = new System.Drawing.Size(661, 503);
            ((System.ComponentModel.ISupportInitialize)(this.menuImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl4)).EndInit();
            this.layoutControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.authenticationLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseButtonEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLookUpEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameTextEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.loginTextEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordTextEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLookUpEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portTextEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.passwordCheckEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseButtonEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.defaultPortLabelControlLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portWindowsAuthenticationSeparatorEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.savePasswordDatabaseSeparatorEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.detailsLabelLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.serverNameLabelControlLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portLabelControlLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.databaseLabelControlLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.connectionModeLabelControlLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.authenticationLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem6)).EndInit();
            this.ResumeLayout(false);
        }

        private DevExpress.Utils.ImageCollection menuImageCollection;
        private Brivitro.CustomControls.NonCustomizableLayoutControl layoutControl1;
        private Brivitro.CustomControls.NonCustomizableLayoutControl layoutControl4;
        private DevExpress.XtraEditors.ButtonEdit databaseButtonEdit;
        private DevExpress.XtraEditors.CheckEdit passwordCheckEdit;
        private DevExpress.XtraEditors.LookUpEdit connectionModeLookUpEdit;
        private DevExpress.XtraEditors.TextEdit serverNameTextEdit;
        private DevExpress.XtraEditors.TextEdit loginTextEdit;
        private DevExpress.XtraEditors.TextEdit passwordTextEdit;
        private DevExpress.XtraEditors.TextEdit portTextEdit;
        private DevExpress.XtraEditors.LabelControl defaultPortLabelControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup7;
        private DevExpress.XtraLayout.LayoutControlItem serverNameTextEditLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem loginTextEditLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordTextEditLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem connectionModeLookUpEditLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem portTextEditLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem passwordCheckEditLayoutControlItem;
        private DevExpress.XtraLayout.LayoutControlItem databaseButtonEditLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem portEmptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem defaultPortLabelControlLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem portWindowsAuthenticationSeparatorEmptySpaceItem;
        private DevExpress.XtraLayout.EmptySpaceItem savePasswordDatabaseSeparatorEmptySpaceItem;
        private DevExpress.XtraEditors.LabelControl titleLabelControl;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup2;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem19;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem10;
        private DevExpress.XtraEditors.LabelControl detailsLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem detailsLabelLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem6;
        private DevExpress.XtraEditors.LabelControl serverNameLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem serverNameLabelControlLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl portLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem portLabelControlLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl loginLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.LabelControl databaseLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem databaseLabelControlLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl connectionModeLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem connectionModeLabelControlLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl passwordLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem4;
        private DevExpress.XtraEditors.LabelControl windowsAuthenticationLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
        private DevExpress.XtraEditors.LookUpEdit authenticationLookUpEdit;
        private DevExpress.XtraLayout.LayoutControlItem authenticationLayoutControlItem;
    }
}
