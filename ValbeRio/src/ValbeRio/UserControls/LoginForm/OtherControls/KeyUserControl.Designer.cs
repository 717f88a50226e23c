namespace ValbeRio.UserControls.LoginForm.OtherControls
{
    partial class KeyUserControl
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
            this.containerLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.mainLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.belowKeyLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.keyTitleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.mainActionSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.messageLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.titleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.keyMemoEdit = new DevExpress.XtraEditors.MemoEdit();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.keyLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.titleLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.messageLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mainActionLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.keyTitleLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.mainActionEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.belowKeyLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.pictureEdit = new DevExpress.XtraEditors.PictureEdit();
            this.containderLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.pictureEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.mainLayoutlayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.containerLayoutControl)).BeginInit();
            this.containerLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).BeginInit();
            this.mainLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.keyMemoEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainActionLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyTitleLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainActionEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.belowKeyLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.containderLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutlayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // containerLayoutControl
            // 
            this.containerLayoutControl.AllowCustomization = false;
            this.containerLayoutControl.Controls.Add(this.mainLayoutControl);
            this.containerLayoutControl.Controls.Add(this.pictureEdit);
            this.containerLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.containerLayoutControl.Location = new System.Drawing.Point(0, 0);
            this.containerLayoutControl.Margin = new System.Windows.Forms.Padding(0);
            this.containerLayoutControl.Name = "containerLayoutControl";
            this.containerLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(1373, 592, 753, 757);
            this.containerLayoutControl.Root = this.containderLayoutControlGroup;
            this.containerLayoutControl.Size = new System.Drawing.Size(877, 403);
            this.containerLayoutControl.TabIndex = 1;
            this.containerLayoutControl.Text = "nonCustomizableLayoutControl1";
            // 
            // mainLayoutControl
            // 
            this.mainLayoutControl.AllowCustomization = false;
            this.mainLayoutControl.Controls.Add(this.belowKeyLabelControl);
            this.mainLayoutControl.Controls.Add(this.keyTitleLabelControl);
            this.mainLayoutControl.Controls.Add(this.mainActionSimpleButton);
            this.mainLayoutControl.Controls.Add(this.messageLabelControl);
            this.mainLayoutControl.Controls.Add(this.titleLabelControl);
            this.mainLayoutControl.Controls.Add(this.keyMemoEdit);
            this.mainLayoutControl.Location = new System.Drawing.Point(2, 2);
            this.mainLayoutControl.Name = "mainLayoutControl";
            this.mainLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(990, 643, 728, 464);
            this.mainLayoutControl.Root = this.Root;
            this.mainLayoutControl.Size = new System.Drawing.Size(334, 399);
            this.mainLayoutControl.TabIndex = 0;
            this.mainLayoutControl.Text = "nonCustomizableLayoutControl1";
            // 
            // belowKeyLabelControl
            // 
            this.belowKeyLabelControl.AllowHtmlString = true;
            this.belowKeyLabelControl.Location = new System.Drawing.Point(2, 347);
            this.belowKeyLabelControl.Name = "belowKeyLabelControl";
            this.belowKeyLabelControl.Size = new System.Drawing.Size(63, 13);
            this.belowKeyLabelControl.StyleController = this.mainLayoutControl;
            this.belowKeyLabelControl.TabIndex = 14;
            this.belowKeyLabelControl.Text = "labelControl1";
            this.belowKeyLabelControl.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.belowKeyLabelControl_HyperlinkClick);
            // 
            // keyTitleLabelControl
            // 
            this.keyTitleLabelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyTitleLabelControl.Location = new System.Drawing.Point(2, 186);
            this.keyTitleLabelControl.Name = "keyTitleLabelControl";
            this.keyTitleLabelControl.Size = new System.Drawing.Size(39, 13);
            this.keyTitleLabelControl.StyleController = this.mainLayoutControl;
            this.keyTitleLabelControl.TabIndex = 13;
            this.keyTitleLabelControl.Text = "Key title";
            // 
            // mainActionSimpleButton
            // 
            this.mainActionSimpleButton.Location = new System.Drawing.Point(2, 144);
            this.mainActionSimpleButton.MaximumSize = new System.Drawing.Size(0, 22);
            this.mainActionSimpleButton.MinimumSize = new System.Drawing.Size(0, 22);
            this.mainActionSimpleButton.Name = "mainActionSimpleButton";
            this.mainActionSimpleButton.Size = new System.Drawing.Size(102, 22);
            this.mainActionSimpleButton.StyleController = this.mainLayoutControl;
            this.mainActionSimpleButton.TabIndex = 12;
            this.mainActionSimpleButton.Text = "Action";
            this.mainActionSimpleButton.TextChanged += new System.EventHandler(this.mainActionSimpleButton_TextChanged);
            this.mainActionSimpleButton.Click += new System.EventHandler(this.mainActionSimpleButton_Click);
            // 
            // messageLabelControl
            // 
            this.messageLabelControl.AllowHtmlString = true;
            this.messageLabelControl.Appearance.Options.UseTextOptions = true;
            this.messageLabelControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.messageLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.messageLabelControl.Location = new System.Drawing.Point(2, 78);
            this.messageLabelControl.Name = "messageLabelControl";
            this.messageLabelControl.Size = new System.Drawing.Size(330, 55);
            this.messageLabelControl.StyleController = this.mainLayoutControl;
            this.messageLabelControl.TabIndex = 11;
            this.messageLabelControl.Text = "Message\r\nMessage";
            this.messageLabelControl.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.messageLabelControl_HyperlinkClick);
            // 
            // titleLabelControl
            // 
            this.titleLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.titleLabelControl.Appearance.ForeColor = System.Drawing.Color.LightGray;
            this.titleLabelControl.Appearance.Options.UseFont = true;
            this.titleLabelControl.Appearance.Options.UseForeColor = true;
            this.titleLabelControl.Appearance.Options.UseTextOptions = true;
            this.titleLabelControl.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.titleLabelControl.Location = new System.Drawing.Point(0, 0);
            this.titleLabelControl.Name = "titleLabelControl";
            this.titleLabelControl.Size = new System.Drawing.Size(334, 62);
            this.titleLabelControl.StyleController = this.mainLayoutControl;
            this.titleLabelControl.TabIndex = 10;
            this.titleLabelControl.Text = "Title";
            // 
            // keyMemoEdit
            // 
            this.keyMemoEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.keyMemoEdit.Location = new System.Drawing.Point(2, 216);
            this.keyMemoEdit.MaximumSize = new System.Drawing.Size(318, 114);
            this.keyMemoEdit.MinimumSize = new System.Drawing.Size(318, 114);
            this.keyMemoEdit.Name = "keyMemoEdit";
            this.keyMemoEdit.Properties.Appearance.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.keyMemoEdit.Properties.Appearance.Options.UseFont = true;
            this.keyMemoEdit.Size = new System.Drawing.Size(318, 114);
            this.keyMemoEdit.StyleController = this.mainLayoutControl;
            this.keyMemoEdit.TabIndex = 8;
            this.keyMemoEdit.EditValueChanged += new System.EventHandler(this.keyMemoEdit_EditValueChanged);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.keyLayoutControlItem,
            this.titleLayoutControlItem,
            this.messageLayoutControlItem,
            this.mainActionLayoutControlItem,
            this.keyTitleLayoutControlItem,
            this.mainActionEmptySpaceItem,
            this.emptySpaceItem2,
            this.belowKeyLayoutControlItem,
            this.emptySpaceItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(334, 399);
            this.Root.TextVisible = false;
            // 
            // keyLayoutControlItem
            // 
            this.keyLayoutControlItem.Control = this.keyMemoEdit;
            this.keyLayoutControlItem.CustomizationFormText = "keyLayoutControlItem";
            this.keyLayoutControlItem.Location = new System.Drawing.Point(0, 214);
            this.keyLayoutControlItem.MaxSize = new System.Drawing.Size(322, 118);
            this.keyLayoutControlItem.MinSize = new System.Drawing.Size(322, 118);
            this.keyLayoutControlItem.Name = "keyLayoutControlItem";
            this.keyLayoutControlItem.Size = new System.Drawing.Size(322, 118);
            this.keyLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.keyLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.keyLayoutControlItem.TextVisible = false;
            // 
            // titleLayoutControlItem
            // 
            this.titleLayoutControlItem.Control = this.titleLabelControl;
            this.titleLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.titleLayoutControlItem.MaxSize = new System.Drawing.Size(0, 72);
            this.titleLayoutControlItem.MinSize = new System.Drawing.Size(43, 72);
            this.titleLayoutControlItem.Name = "titleLayoutControlItem";
            this.titleLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 10);
            this.titleLayoutControlItem.Size = new System.Drawing.Size(334, 72);
            this.titleLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.titleLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.titleLayoutControlItem.TextVisible = false;
            // 
            // messageLayoutControlItem
            // 
            this.messageLayoutControlItem.Control = this.messageLabelControl;
            this.messageLayoutControlItem.Location = new System.Drawing.Point(0, 72);
            this.messageLayoutControlItem.MaxSize = new System.Drawing.Size(0, 67);
            this.messageLayoutControlItem.MinSize = new System.Drawing.Size(46, 67);
            this.messageLayoutControlItem.Name = "messageLayoutControlItem";
            this.messageLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 6, 6);
            this.messageLayoutControlItem.Size = new System.Drawing.Size(334, 67);
            this.messageLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.messageLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.messageLayoutControlItem.TextVisible = false;
            // 
            // mainActionLayoutControlItem
            // 
            this.mainActionLayoutControlItem.Control = this.mainActionSimpleButton;
            this.mainActionLayoutControlItem.Location = new System.Drawing.Point(0, 139);
            this.mainActionLayoutControlItem.MaxSize = new System.Drawing.Size(0, 32);
            this.mainActionLayoutControlItem.MinSize = new System.Drawing.Size(41, 32);
            this.mainActionLayoutControlItem.Name = "mainActionLayoutControlItem";
            this.mainActionLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 5, 5);
            this.mainActionLayoutControlItem.Size = new System.Drawing.Size(106, 32);
            this.mainActionLayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.mainActionLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.mainActionLayoutControlItem.TextVisible = false;
            // 
            // keyTitleLayoutControlItem
            // 
            this.keyTitleLayoutControlItem.Control = this.keyTitleLabelControl;
            this.keyTitleLayoutControlItem.Location = new System.Drawing.Point(0, 171);
            this.keyTitleLayoutControlItem.Name = "keyTitleLayoutControlItem";
            this.keyTitleLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 15, 15);
            this.keyTitleLayoutControlItem.Size = new System.Drawing.Size(334, 43);
            this.keyTitleLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.keyTitleLayoutControlItem.TextVisible = false;
            // 
            // mainActionEmptySpaceItem
            // 
            this.mainActionEmptySpaceItem.AllowHotTrack = false;
            this.mainActionEmptySpaceItem.Location = new System.Drawing.Point(106, 139);
            this.mainActionEmptySpaceItem.MinSize = new System.Drawing.Size(104, 24);
            this.mainActionEmptySpaceItem.Name = "mainActionEmptySpaceItem";
            this.mainActionEmptySpaceItem.Size = new System.Drawing.Size(228, 32);
            this.mainActionEmptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.mainActionEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(322, 214);
            this.emptySpaceItem2.MaxSize = new System.Drawing.Size(10, 0);
            this.emptySpaceItem2.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(12, 118);
            this.emptySpaceItem2.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // belowKeyLayoutControlItem
            // 
            this.belowKeyLayoutControlItem.Control = this.belowKeyLabelControl;
            this.belowKeyLayoutControlItem.Location = new System.Drawing.Point(0, 332);
            this.belowKeyLayoutControlItem.Name = "belowKeyLayoutControlItem";
            this.belowKeyLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 15, 15);
            this.belowKeyLayoutControlItem.Size = new System.Drawing.Size(334, 43);
            this.belowKeyLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.belowKeyLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 375);
            this.emptySpaceItem1.MinSize = new System.Drawing.Size(104, 24);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(334, 24);
            this.emptySpaceItem1.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // pictureEdit
            // 
            this.pictureEdit.Location = new System.Drawing.Point(350, 2);
            this.pictureEdit.Name = "pictureEdit";
            this.pictureEdit.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit.Properties.NullText = " ";
            this.pictureEdit.Properties.PictureAlignment = System.Drawing.ContentAlignment.TopCenter;
            this.pictureEdit.Properties.ReadOnly = true;
            this.pictureEdit.Properties.ShowCameraMenuItem = DevExpress.XtraEditors.Controls.CameraMenuItemVisibility.Auto;
            this.pictureEdit.Properties.ShowMenu = false;
            this.pictureEdit.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            this.pictureEdit.Size = new System.Drawing.Size(525, 399);
            this.pictureEdit.StyleController = this.containerLayoutControl;
            this.pictureEdit.TabIndex = 16;
            // 
            // containderLayoutControlGroup
            // 
            this.containderLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.containderLayoutControlGroup.GroupBordersVisible = false;
            this.containderLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.pictureEditLayoutControlItem,
            this.emptySpaceItem,
            this.mainLayoutlayoutControlItem});
            this.containderLayoutControlGroup.Name = "containderLayoutControlGroup";
            this.containderLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.containderLayoutControlGroup.Size = new System.Drawing.Size(877, 403);
            this.containderLayoutControlGroup.TextVisible = false;
            // 
            // pictureEditLayoutControlItem
            // 
            this.pictureEditLayoutControlItem.Control = this.pictureEdit;
            this.pictureEditLayoutControlItem.Location = new System.Drawing.Point(348, 0);
            this.pictureEditLayoutControlItem.Name = "pictureEditLayoutControlItem";
            this.pictureEditLayoutControlItem.Size = new System.Drawing.Size(529, 403);
            this.pictureEditLayoutControlItem.Text = " ";
            this.pictureEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.pictureEditLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem
            // 
            this.emptySpaceItem.AllowHotTrack = false;
            this.emptySpaceItem.Location = new System.Drawing.Point(338, 0);
            this.emptySpaceItem.MaxSize = new System.Drawing.Size(10, 0);
            this.emptySpaceItem.MinSize = new System.Drawing.Size(10, 10);
            this.emptySpaceItem.Name = "emptySpaceItem";
            this.emptySpaceItem.Size = new System.Drawing.Size(10, 403);
            this.emptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.emptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // mainLayoutlayoutControlItem
            // 
            this.mainLayoutlayoutControlItem.Control = this.mainLayoutControl;
            this.mainLayoutlayoutControlItem.CustomizationFormText = "mainLayoutlayoutControlItem";
            this.mainLayoutlayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.mainLayoutlayoutControlItem.MaxSize = new System.Drawing.Size(338, 0);
            this.mainLayoutlayoutControlItem.MinSize = new System.Drawing.Size(338, 337);
            this.mainLayoutlayoutControlItem.Name = "mainLayoutlayoutControlItem";
            this.mainLayoutlayoutControlItem.Size = new System.Drawing.Size(338, 403);
            this.mainLayoutlayoutControlItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.mainLayoutlayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.mainLayoutlayoutControlItem.TextVisible = false;
            // 
            // KeyUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.containerLayoutControl);
            this.Name = "KeyUserControl";
            this.Size = new System.Drawing.Size(877, 403);
            ((System.ComponentModel.ISupportInitialize)(this.containerLayoutControl)).EndInit();
            this.containerLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutControl)).EndInit();
            this.mainLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.keyMemoEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.titleLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.messageLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainActionLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.keyTitleLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainActionEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.belowKeyLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.containderLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainLayoutlayoutControlItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.MemoEdit keyMemoEdit;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem keyLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl titleLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem titleLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl messageLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem messageLayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton mainActionSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem mainActionLayoutControlItem;
        private DevExpress.XtraEditors.LabelControl keyTitleLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem keyTitleLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem mainActionEmptySpaceItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.LabelControl belowKeyLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem belowKeyLayoutControlItem;
        private Brivitro.CustomControls.NonCustomizableLayoutControl containerLayoutControl;
        private Brivitro.CustomControls.NonCustomizableLayoutControl mainLayoutControl;
        private DevExpress.XtraEditors.PictureEdit pictureEdit;
        private DevExpress.XtraLayout.LayoutControlGroup containderLayoutControlGroup;
        private DevExpress.XtraLayout.LayoutControlItem pictureEditLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem;
        private DevExpress.XtraLayout.LayoutControlItem mainLayoutlayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    }
}
