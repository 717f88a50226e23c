namespace Brivitro.AdministratorConsole.Forms
{
	partial class LoginForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, null, true, true);
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
			this.loginLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
			this.authenticationLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.messageLabelControl = new DevExpress.XtraEditors.LabelControl();
			this.loginButton = new DevExpress.XtraEditors.SimpleButton();
			this.passwordTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.loginTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.databaseTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.hostTextEdit = new DevExpress.XtraEditors.TextEdit();
			this.connectionModeLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			this.layoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
			this.serverLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.databaseLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.okLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.messageLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem5 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.loginLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.passwordLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.connectionModeLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.authenticationLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
			this.loginLabel = new DevExpress.XtraEditors.LabelControl();
			this.loginPictureEdit = new DevExpress.XtraEditors.PictureEdit();
			((System.ComponentModel.ISupportInitialize)(this.loginLayoutControl)).BeginInit();
			this.loginLayoutControl.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.authenticationLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.hostTextEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connectionModeLookUpEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.serverLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.databaseLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.messageLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loginLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.passwordLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.connectionModeLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.authenticationLayoutControlItem)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.loginPictureEdit.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// loginLayoutControl
			// 
			this.loginLayoutControl.AllowCustomization = false;
			this.loginLayoutControl.Controls.Add(this.authenticationLookUpEdit);
			this.loginLayoutControl.Controls.Add(this.messageLabelControl);
			this.loginLayoutControl.Controls.Add(this.loginButton);
			this.loginLayoutControl.Controls.Add(this.passwordTextEdit);
			this.loginLayoutControl.Controls.Add(this.loginTextEdit);
			this.loginLayoutControl.Controls.Add(this.databaseTextEdit);
			this.loginLayoutControl.Controls.Add(this.hostTextEdit);
			this.loginLayoutControl.Controls.Add(this.connectionModeLookUpEdit);
			this.loginLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.loginLayoutControl.Location = new System.Drawing.Point(0, 136);
			this.loginLayoutControl.Name = "loginLayoutControl";
			this.loginLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(670, 209, 250, 350);
			this.loginLayoutControl.Root = this.layoutControlGroup;
			this.loginLayoutControl.Size = new System.Drawing.Size(449, 229);
			this.loginLayoutControl.TabIndex = 0;
			this.loginLayoutControl.Text = "layoutControl1";
			// 
			// authenticationLookUpEdit
			// 
			this.authenticationLookUpEdit.Location = new System.Drawing.Point(211, 88);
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
			this.authenticationLookUpEdit.Size = new System.Drawing.Size(225, 20);
			this.authenticationLookUpEdit.StyleController = this.loginLayoutControl;
			this.authenticationLookUpEdit.TabIndex = 18;
			this.authenticationLookUpEdit.EditValueChanged += new System.EventHandler(this.authenticationLookUpEdit_EditValueChanged);
			// 
			// messageLabelControl
			// 
			this.messageLabelControl.Location = new System.Drawing.Point(106, 13);
			this.messageLabelControl.Name = "messageLabelControl";
			this.messageLabelControl.Size = new System.Drawing.Size(168, 13);
			this.messageLabelControl.StyleController = this.loginLayoutControl;
			this.messageLabelControl.TabIndex = 16;
			this.messageLabelControl.Text = "Please log in to Brivitro repository";
			// 
			// loginButton
			// 
			this.loginButton.Location = new System.Drawing.Point(356, 194);
			this.loginButton.Name = "loginButton";
			this.loginButton.Size = new System.Drawing.Size(80, 22);
			this.loginButton.StyleController = this.loginLayoutControl;
			this.loginButton.TabIndex = 14;
			this.loginButton.Text = "Connect";
			this.loginButton.Click += new System.EventHandler(this.loginButton_Click);
			// 
			// passwordTextEdit
			// 
			this.passwordTextEdit.Location = new System.Drawing.Point(211, 136);
			this.passwordTextEdit.Name = "passwordTextEdit";
			this.passwordTextEdit.Properties.UseSystemPasswordChar = true;
			this.passwordTextEdit.Size = new System.Drawing.Size(225, 20);
			this.passwordTextEdit.StyleController = this.loginLayoutControl;
			this.passwordTextEdit.TabIndex = 11;
			this.passwordTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
			// 
			// loginTextEdit
			// 
			this.loginTextEdit.Location = new System.Drawing.Point(211, 112);
			this.loginTextEdit.Name = "loginTextEdit";
			this.loginTextEdit.Size = new System.Drawing.Size(225, 20);
			this.loginTextEdit.StyleController = this.loginLayoutControl;
			this.loginTextEdit.TabIndex = 10;
			this.loginTextEdit.EditValueChanged += new System.EventHandler(this.loginTextEdit_EditValueChanged);
			this.loginTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
			// 
			// databaseTextEdit
			// 
			this.databaseTextEdit.Location = new System.Drawing.Point(211, 64);
			this.databaseTextEdit.Name = "databaseTextEdit";
			this.databaseTextEdit.Size = new System.Drawing.Size(225, 20);
			this.databaseTextEdit.StyleController = this.loginLayoutControl;
			this.databaseTextEdit.TabIndex = 9;
			this.databaseTextEdit.EditValueChanged += new System.EventHandler(this.databaseTextEdit_EditValueChanged);
			this.databaseTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
			// 
			// hostTextEdit
			// 
			this.hostTextEdit.Location = new System.Drawing.Point(211, 40);
			this.hostTextEdit.Name = "hostTextEdit";
			this.hostTextEdit.Size = new System.Drawing.Size(225, 20);
			this.hostTextEdit.StyleController = this.loginLayoutControl;
			this.hostTextEdit.TabIndex = 8;
			this.hostTextEdit.EditValueChanged += new System.EventHandler(this.hostTextEdit_EditValueChanged);
			this.hostTextEdit.Enter += new System.EventHandler(this.textEdit_Enter);
			// 
			// connectionModeLookUpEdit
			// 
			this.connectionModeLookUpEdit.Location = new System.Drawing.Point(211, 160);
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
			this.connectionModeLookUpEdit.Size = new System.Drawing.Size(225, 20);
			this.connectionModeLookUpEdit.StyleController = this.loginLayoutControl;
			this.connectionModeLookUpEdit.TabIndex = 5;
			// 
			// layoutControlGroup
			// 
			this.layoutControlGroup.CustomizationFormText = "Root";
			this.layoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup.GroupBordersVisible = false;
			this.layoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.serverLayoutControlItem,
			this.databaseLayoutControlItem,
			this.okLayoutControlItem,
			this.emptySpaceItem3,
			this.emptySpaceItem4,
			this.emptySpaceItem2,
			this.messageLayoutControlItem,
			this.emptySpaceItem5,
			this.loginLayoutControlItem,
			this.passwordLayoutControlItem,
			this.connectionModeLayoutControlItem,
			this.authenticationLayoutControlItem});
			this.layoutControlGroup.Name = "Root";
			this.layoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(11, 11, 11, 11);
			this.layoutControlGroup.Size = new System.Drawing.Size(449, 229);
			this.layoutControlGroup.TextVisible = false;
			// 
			// serverLayoutControlItem
			// 
			this.serverLayoutControlItem.Control = this.hostTextEdit;
			this.serverLayoutControlItem.CustomizationFormText = "Server:";
			this.serverLayoutControlItem.Location = new System.Drawing.Point(93, 27);
			this.serverLayoutControlItem.Name = "serverLayoutControlItem";
			this.serverLayoutControlItem.Size = new System.Drawing.Size(334, 24);
			this.serverLayoutControlItem.Text = "Host:";
			this.serverLayoutControlItem.TextSize = new System.Drawing.Size(102, 13);
			// 
			// databaseLayoutControlItem
			// 
			this.databaseLayoutControlItem.Control = this.databaseTextEdit;
			this.databaseLayoutControlItem.CustomizationFormText = "Database:";
			this.databaseLayoutControlItem.Location = new System.Drawing.Point(93, 51);
			this.databaseLayoutControlItem.Name = "databaseLayoutControlItem";
			this.databaseLayoutControlItem.Size = new System.Drawing.Size(334, 24);
			this.databaseLayoutControlItem.Text = "Database:";
			this.databaseLayoutControlItem.TextSize = new System.Drawing.Size(102, 13);
			// 
			// okLayoutControlItem
			// 
			this.okLayoutControlItem.Control = this.loginButton;
			this.okLayoutControlItem.CustomizationFormText = "okLayoutControlItem";
			this.okLayoutControlItem.Location = new System.Drawing.Point(343, 181);
			this.okLayoutControlItem.MaxSize = new System.Drawing.Size(84, 26);
			this.okLayoutControlItem.MinSize = new System.Drawing.Size(84, 26);
			this.okLayoutControlItem.Name = "okLayoutControlItem";
			this.okLayoutControlItem.Size = new System.Drawing.Size(84, 26);
			this.okLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.okLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.okLayoutControlItem.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
			this.emptySpaceItem3.Location = new System.Drawing.Point(93, 181);
			this.emptySpaceItem3.MinSize = new System.Drawing.Size(104, 24);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(250, 26);
			this.emptySpaceItem3.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.AllowHotTrack = false;
			this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
			this.emptySpaceItem4.Location = new System.Drawing.Point(0, 0);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(93, 207);
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.CustomizationFormText = "emptySpaceItem2";
			this.emptySpaceItem2.Location = new System.Drawing.Point(93, 171);
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size(334, 10);
			this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
			// 
			// messageLayoutControlItem
			// 
			this.messageLayoutControlItem.Control = this.messageLabelControl;
			this.messageLayoutControlItem.CustomizationFormText = "messageLayoutControlItem";
			this.messageLayoutControlItem.Location = new System.Drawing.Point(93, 0);
			this.messageLayoutControlItem.Name = "messageLayoutControlItem";
			this.messageLayoutControlItem.Size = new System.Drawing.Size(334, 17);
			this.messageLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
			this.messageLayoutControlItem.TextVisible = false;
			// 
			// emptySpaceItem5
			// 
			this.emptySpaceItem5.AllowHotTrack = false;
			this.emptySpaceItem5.CustomizationFormText = "emptySpaceItem5";
			this.emptySpaceItem5.Location = new System.Drawing.Point(93, 17);
			this.emptySpaceItem5.Name = "emptySpaceItem5";
			this.emptySpaceItem5.Size = new System.Drawing.Size(334, 10);
			this.emptySpaceItem5.TextSize = new System.Drawing.Size(0, 0);
			// 
			// loginLayoutControlItem
			// 
			this.loginLayoutControlItem.Control = this.loginTextEdit;
			this.loginLayoutControlItem.CustomizationFormText = "Login:";
			this.loginLayoutControlItem.Location = new System.Drawing.Point(93, 99);
			this.loginLayoutControlItem.Name = "loginLayoutControlItem";
			this.loginLayoutControlItem.Size = new System.Drawing.Size(334, 24);
			this.loginLayoutControlItem.Text = "Login:";
			this.loginLayoutControlItem.TextSize = new System.Drawing.Size(102, 13);
			// 
			// passwordLayoutControlItem
			// 
			this.passwordLayoutControlItem.Control = this.passwordTextEdit;
			this.passwordLayoutControlItem.CustomizationFormText = "Password:";
			this.passwordLayoutControlItem.Location = new System.Drawing.Point(93, 123);
			this.passwordLayoutControlItem.Name = "passwordLayoutControlItem";
			this.passwordLayoutControlItem.Size = new System.Drawing.Size(334, 24);
			this.passwordLayoutControlItem.Text = "Password:";
			this.passwordLayoutControlItem.TextSize = new System.Drawing.Size(102, 13);
			// 
			// connectionModeLayoutControlItem
			// 
			this.connectionModeLayoutControlItem.Control = this.connectionModeLookUpEdit;
			this.connectionModeLayoutControlItem.CustomizationFormText = "Connection mode:";
			this.connectionModeLayoutControlItem.Location = new System.Drawing.Point(93, 147);
			this.connectionModeLayoutControlItem.MaxSize = new System.Drawing.Size(334, 24);
			this.connectionModeLayoutControlItem.MinSize = new System.Drawing.Size(334, 24);
			this.connectionModeLayoutControlItem.Name = "connectionModeLayoutControlItem";
			this.connectionModeLayoutControlItem.Size = new System.Drawing.Size(334, 24);
			this.connectionModeLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
			this.connectionModeLayoutControlItem.Text = "Connection mode:";
			this.connectionModeLayoutControlItem.TextSize = new System.Drawing.Size(102, 13);
			// 
			// authenticationLayoutControlItem
			// 
			this.authenticationLayoutControlItem.Control = this.authenticationLookUpEdit;
			this.authenticationLayoutControlItem.Location = new System.Drawing.Point(93, 75);
			this.authenticationLayoutControlItem.Name = "authenticationLayoutControlItem";
			this.authenticationLayoutControlItem.Size = new System.Drawing.Size(334, 24);
			this.authenticationLayoutControlItem.Text = "Authentication type: ";
			this.authenticationLayoutControlItem.TextSize = new System.Drawing.Size(102, 13);
			// 
			// loginLabel
			// 
			this.loginLabel.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.loginLabel.Appearance.Options.UseBackColor = true;
			this.loginLabel.Location = new System.Drawing.Point(47, 67);
			this.loginLabel.Name = "loginLabel";
			this.loginLabel.Size = new System.Drawing.Size(0, 13);
			this.loginLabel.TabIndex = 2;
			// 
			// loginPictureEdit
			// 
			this.loginPictureEdit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.loginPictureEdit.Dock = System.Windows.Forms.DockStyle.Top;
			this.loginPictureEdit.EditValue = global::Brivitro.AdministratorConsole.Properties.Resources.login;
			this.loginPictureEdit.Location = new System.Drawing.Point(0, 0);
			this.loginPictureEdit.Name = "loginPictureEdit";
			this.loginPictureEdit.Properties.AllowFocused = false;
			this.loginPictureEdit.Properties.AllowHtmlDraw = DevExpress.Utils.DefaultBoolean.False;
			this.loginPictureEdit.Properties.AllowScrollOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
			this.loginPictureEdit.Properties.AllowZoomOnMouseWheel = DevExpress.Utils.DefaultBoolean.False;
			this.loginPictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
			this.loginPictureEdit.Properties.Appearance.Options.UseBackColor = true;
			this.loginPictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.loginPictureEdit.Properties.Padding = new System.Windows.Forms.Padding(11);
			this.loginPictureEdit.Properties.ShowMenu = false;
			this.loginPictureEdit.Size = new System.Drawing.Size(449, 136);
			this.loginPictureEdit.TabIndex = 3;
			this.loginPictureEdit.MouseClick += new System.Windows.Forms.MouseEventHandler(this.loginPictureEdit_MouseClick);
			// 
			// LoginForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(449, 365);
			this.Controls.Add(this.loginLabel);
			this.Controls.Add(this.loginLayoutControl);
			this.Controls.Add(this.loginPictureEdit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.IconOptions.Icon = ((System.Drawing.Icon)(resources.GetObject("LoginForm.IconOptions.Icon")));
			this.MaximizeBox = false;
			this.Name = "LoginForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Brivitro Administration Console";
			this.Load += new System.EventHandler(this.LoginForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.loginLayoutControl)).EndInit();
			this.loginLayoutControl.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.authenticationLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.passwordTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loginTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.databaseTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.hostTextEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connectionModeLookUpEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.serverLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.databaseLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.messageLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loginLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.passwordLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.connectionModeLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.authenticationLayoutControlItem)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.loginPictureEdit.Properties)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Brivitro.CustomControls.NonCustomizableLayoutControl loginLayoutControl;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup;
		private DevExpress.XtraEditors.TextEdit hostTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem serverLayoutControlItem;
		private DevExpress.XtraEditors.TextEdit passwordTextEdit;
		private DevExpress.XtraEditors.TextEdit loginTextEdit;
		private DevExpress.XtraEditors.TextEdit databaseTextEdit;
		private DevExpress.XtraLayout.LayoutControlItem databaseLayoutControlItem;
		private DevExpress.XtraLayout.LayoutControlItem loginLayoutControlItem;
		private DevExpress.XtraLayout.LayoutControlItem passwordLayoutControlItem;
		private DevExpress.XtraEditors.SimpleButton loginButton;
		private DevExpress.XtraLayout.LayoutControlItem okLayoutControlItem;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraEditors.PictureEdit loginPictureEdit;
		private DevExpress.XtraEditors.LabelControl loginLabel;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraEditors.LabelControl messageLabelControl;
		private DevExpress.XtraLayout.LayoutControlItem messageLayoutControlItem;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem5;
		private DevExpress.XtraEditors.LookUpEdit connectionModeLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem connectionModeLayoutControlItem;
		private DevExpress.XtraEditors.LookUpEdit authenticationLookUpEdit;
		private DevExpress.XtraLayout.LayoutControlItem authenticationLayoutControlItem;
	}
}
