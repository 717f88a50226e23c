using Brivitro.Web.Installer.Tools;

namespace Brivitro.Web.Installer.Views.ConfigureDomain;

partial class ConfigureDomainControl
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureDomainControl));
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.AddressTextBox = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.descriptionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.infoLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.accessModeLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.DomainTextEdit = new DevExpress.XtraEditors.TextEdit();
            this.CustomSettingsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.LocalNetworkSettingsCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.accessModeLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.DomainTextEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.CustomSettingsCheckEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem5 = new DevExpress.XtraLayout.LayoutControlItem();
            this.LocalNetworkSettingsCheckEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.portLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.PortTextBox = new DevExpress.XtraEditors.TextEdit();
            this.CustomPortCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.DefaultPortCheckEdit = new DevExpress.XtraEditors.CheckEdit();
            this.portLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.portLayoutControlGroup = new DevExpress.XtraLayout.LayoutControlGroup();
            this.portLabelLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.DefaultPortCheckEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.CustomPortCheckEditLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.PortTextBoxLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.buttonsLayoutControl = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.backSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.acceptSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.acceptButtonLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.backButtonLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddressTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accessModeLayoutControl)).BeginInit();
            this.accessModeLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DomainTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomSettingsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocalNetworkSettingsCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.accessModeLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DomainTextEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomSettingsCheckEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocalNetworkSettingsCheckEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portLayoutControl)).BeginInit();
            this.portLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PortTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomPortCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultPortCheckEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portLayoutControlGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.portLabelLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultPortCheckEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomPortCheckEditLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortTextBoxLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsLayoutControl)).BeginInit();
            this.buttonsLayoutControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptButtonLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backButtonLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel2, 0, 7);
            this.tableLayoutPanel.Controls.Add(this.descriptionLabelControl, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.infoLabelControl, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.accessModeLayoutControl, 0, 4);
            this.tableLayoutPanel.Controls.Add(this.portLayoutControl, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.buttonsLayoutControl, 0, 9);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 10;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel.Size = new System.Drawing.Size(658, 447);
            this.tableLayoutPanel.TabIndex = 8;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel4, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 343);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.MinimumSize = new System.Drawing.Size(160, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 45F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(658, 45);
            this.tableLayoutPanel2.TabIndex = 7;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.AutoSize = true;
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Controls.Add(this.AddressTextBox, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.labelControl5, 0, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(16, 4);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(16, 4, 16, 4);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(626, 37);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // AddressTextBox
            // 
            this.AddressTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.AddressTextBox.Location = new System.Drawing.Point(0, 17);
            this.AddressTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.AddressTextBox.Name = "AddressTextBox";
            this.AddressTextBox.Properties.ReadOnly = true;
            this.AddressTextBox.Size = new System.Drawing.Size(626, 20);
            this.AddressTextBox.TabIndex = 3;
            // 
            // labelControl5
            // 
            this.labelControl5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(0, 0);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(266, 13);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "Application will be available under this address:";
            // 
            // descriptionLabelControl
            // 
            this.descriptionLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.descriptionLabelControl.Appearance.Options.UseFont = true;
            this.descriptionLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.descriptionLabelControl.Location = new System.Drawing.Point(16, 68);
            this.descriptionLabelControl.Margin = new System.Windows.Forms.Padding(16, 8, 16, 0);
            this.descriptionLabelControl.Name = "descriptionLabelControl";
            this.descriptionLabelControl.Size = new System.Drawing.Size(626, 25);
            this.descriptionLabelControl.TabIndex = 8;
            this.descriptionLabelControl.Text = "Configure access";
            // 
            // infoLabelControl
            // 
            this.infoLabelControl.AllowHtmlString = true;
            this.infoLabelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.infoLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.infoLabelControl.Appearance.Options.UseFont = true;
            this.infoLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.infoLabelControl.Location = new System.Drawing.Point(16, 101);
            this.infoLabelControl.Margin = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.infoLabelControl.Name = "infoLabelControl";
            this.infoLabelControl.Size = new System.Drawing.Size(626, 64);
            this.infoLabelControl.TabIndex = 9;
            this.infoLabelControl.Text = resources.GetString("infoLabelControl.Text");
            this.infoLabelControl.HyperlinkClick += this.onHyperlinkClick;
            // 
            // accessModeLayoutControl
            // 
            this.accessModeLayoutControl.Controls.Add(this.DomainTextEdit);
            this.accessModeLayoutControl.Controls.Add(this.CustomSettingsCheckEdit);
            this.accessModeLayoutControl.Controls.Add(this.labelControl3);
            this.accessModeLayoutControl.Controls.Add(this.LocalNetworkSettingsCheckEdit);
            this.accessModeLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accessModeLayoutControl.Location = new System.Drawing.Point(3, 186);
            this.accessModeLayoutControl.Name = "accessModeLayoutControl";
            this.accessModeLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(988, 0, 650, 400);
            this.accessModeLayoutControl.Root = this.accessModeLayoutControlGroup;
            this.accessModeLayoutControl.Size = new System.Drawing.Size(652, 69);
            this.accessModeLayoutControl.TabIndex = 17;
            this.accessModeLayoutControl.Text = "layoutControl2";
            this.accessModeLayoutControl.ToolTipController = this.toolTipController;
            // 
            // DomainTextEdit
            // 
            this.DomainTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.DomainTextEdit.Location = new System.Drawing.Point(277, 41);
            this.DomainTextEdit.Margin = new System.Windows.Forms.Padding(0);
            this.DomainTextEdit.MinimumSize = new System.Drawing.Size(150, 0);
            this.DomainTextEdit.Name = "DomainTextEdit";
            this.DomainTextEdit.Size = new System.Drawing.Size(150, 20);
            this.DomainTextEdit.StyleController = this.accessModeLayoutControl;
            this.DomainTextEdit.TabIndex = 0;
            this.DomainTextEdit.ToolTipController = this.toolTipController;
            this.DomainTextEdit.EditValueChanged += new System.EventHandler(this.DomainChanged);
            // 
            // CustomSettingsCheckEdit
            // 
            this.CustomSettingsCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.CustomSettingsCheckEdit.AutoSizeInLayoutControl = true;
            this.CustomSettingsCheckEdit.Location = new System.Drawing.Point(15, 41);
            this.CustomSettingsCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.CustomSettingsCheckEdit.Name = "CustomSettingsCheckEdit";
            this.CustomSettingsCheckEdit.Properties.Caption = "Advanced - Access using this domain name or IP:";
            this.CustomSettingsCheckEdit.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton2;
            this.CustomSettingsCheckEdit.Properties.RadioGroupIndex = 1;
            this.CustomSettingsCheckEdit.Size = new System.Drawing.Size(258, 20);
            this.CustomSettingsCheckEdit.StyleController = this.accessModeLayoutControl;
            this.CustomSettingsCheckEdit.TabIndex = 13;
            this.CustomSettingsCheckEdit.TabStop = false;
            this.CustomSettingsCheckEdit.ToolTipController = this.toolTipController;
            // 
            // toolTipController
            // 
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(15, 2);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(77, 13);
            this.labelControl3.StyleController = this.accessModeLayoutControl;
            this.labelControl3.TabIndex = 2;
            this.labelControl3.Text = "Access mode:";
            // 
            // LocalNetworkSettingsCheckEdit
            // 
            this.LocalNetworkSettingsCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.LocalNetworkSettingsCheckEdit.AutoSizeInLayoutControl = true;
            this.LocalNetworkSettingsCheckEdit.Location = new System.Drawing.Point(15, 19);
            this.LocalNetworkSettingsCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.LocalNetworkSettingsCheckEdit.Name = "LocalNetworkSettingsCheckEdit";
            this.LocalNetworkSettingsCheckEdit.Properties.Caption = "Default - Access using localhost";
            this.LocalNetworkSettingsCheckEdit.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton2;
            this.LocalNetworkSettingsCheckEdit.Properties.RadioGroupIndex = 1;
            this.LocalNetworkSettingsCheckEdit.Size = new System.Drawing.Size(174, 20);
            this.LocalNetworkSettingsCheckEdit.StyleController = this.accessModeLayoutControl;
            this.LocalNetworkSettingsCheckEdit.TabIndex = 1;
            this.LocalNetworkSettingsCheckEdit.TabStop = false;
            this.LocalNetworkSettingsCheckEdit.ToolTipController = this.toolTipController;
            this.LocalNetworkSettingsCheckEdit.CheckedChanged += new System.EventHandler(this.OnAccessModeChanged);
            // 
            // accessModeLayoutControlGroup
            // 
            this.accessModeLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.accessModeLayoutControlGroup.GroupBordersVisible = false;
            this.accessModeLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.DomainTextEditLayoutControlItem,
            this.CustomSettingsCheckEditLayoutControlItem,
            this.layoutControlItem5,
            this.LocalNetworkSettingsCheckEditLayoutControlItem,
            this.emptySpaceItem3});
            this.accessModeLayoutControlGroup.Name = "Root";
            this.accessModeLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(13, 0, 0, 0);
            this.accessModeLayoutControlGroup.Size = new System.Drawing.Size(652, 69);
            this.accessModeLayoutControlGroup.TextVisible = false;
            // 
            // DomainTextEditLayoutControlItem
            // 
            this.DomainTextEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.DomainTextEditLayoutControlItem.Control = this.DomainTextEdit;
            this.DomainTextEditLayoutControlItem.Location = new System.Drawing.Point(262, 39);
            this.DomainTextEditLayoutControlItem.Name = "DomainTextEditLayoutControlItem";
            this.DomainTextEditLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, -5, 0);
            this.DomainTextEditLayoutControlItem.Size = new System.Drawing.Size(154, 30);
            this.DomainTextEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.DomainTextEditLayoutControlItem.TextVisible = false;
            // 
            // CustomSettingsCheckEditLayoutControlItem
            // 
            this.CustomSettingsCheckEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CustomSettingsCheckEditLayoutControlItem.Control = this.CustomSettingsCheckEdit;
            this.CustomSettingsCheckEditLayoutControlItem.Location = new System.Drawing.Point(0, 39);
            this.CustomSettingsCheckEditLayoutControlItem.Name = "CustomSettingsCheckEditLayoutControlItem";
            this.CustomSettingsCheckEditLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, -5, 0);
            this.CustomSettingsCheckEditLayoutControlItem.Size = new System.Drawing.Size(262, 30);
            this.CustomSettingsCheckEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.CustomSettingsCheckEditLayoutControlItem.TextVisible = false;
            // 
            // layoutControlItem5
            // 
            this.layoutControlItem5.Control = this.labelControl3;
            this.layoutControlItem5.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItem5.Name = "layoutControlItem5";
            this.layoutControlItem5.Size = new System.Drawing.Size(416, 17);
            this.layoutControlItem5.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem5.TextVisible = false;
            // 
            // LocalNetworkSettingsCheckEditLayoutControlItem
            // 
            this.LocalNetworkSettingsCheckEditLayoutControlItem.Control = this.LocalNetworkSettingsCheckEdit;
            this.LocalNetworkSettingsCheckEditLayoutControlItem.Location = new System.Drawing.Point(0, 17);
            this.LocalNetworkSettingsCheckEditLayoutControlItem.Name = "LocalNetworkSettingsCheckEditLayoutControlItem";
            this.LocalNetworkSettingsCheckEditLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 0);
            this.LocalNetworkSettingsCheckEditLayoutControlItem.Size = new System.Drawing.Size(416, 22);
            this.LocalNetworkSettingsCheckEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.LocalNetworkSettingsCheckEditLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem3
            // 
            this.emptySpaceItem3.AllowHotTrack = false;
            this.emptySpaceItem3.Location = new System.Drawing.Point(416, 0);
            this.emptySpaceItem3.Name = "emptySpaceItem3";
            this.emptySpaceItem3.Size = new System.Drawing.Size(223, 69);
            this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
            // 
            // portLayoutControl
            // 
            this.portLayoutControl.Controls.Add(this.PortTextBox);
            this.portLayoutControl.Controls.Add(this.CustomPortCheckEdit);
            this.portLayoutControl.Controls.Add(this.DefaultPortCheckEdit);
            this.portLayoutControl.Controls.Add(this.portLabelControl);
            this.portLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.portLayoutControl.Location = new System.Drawing.Point(3, 261);
            this.portLayoutControl.Name = "portLayoutControl";
            this.portLayoutControl.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(988, 265, 650, 400);
            this.portLayoutControl.Root = this.portLayoutControlGroup;
            this.portLayoutControl.Size = new System.Drawing.Size(652, 69);
            this.portLayoutControl.TabIndex = 18;
            this.portLayoutControl.Text = "layoutControl1";
            this.portLayoutControl.ToolTipController = this.toolTipController;
            // 
            // PortTextBox
            // 
            this.PortTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.PortTextBox.Location = new System.Drawing.Point(82, 41);
            this.PortTextBox.Margin = new System.Windows.Forms.Padding(0);
            this.PortTextBox.Name = "PortTextBox";
            this.PortTextBox.Size = new System.Drawing.Size(50, 20);
            this.PortTextBox.StyleController = this.portLayoutControl;
            this.PortTextBox.TabIndex = 4;
            this.PortTextBox.EditValueChanged += new System.EventHandler(this.PortChanged);
            this.PortTextBox.Leave += new System.EventHandler(this.PortTextBox_Leave);
            // 
            // CustomPortCheckEdit
            // 
            this.CustomPortCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.CustomPortCheckEdit.Location = new System.Drawing.Point(15, 41);
            this.CustomPortCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.CustomPortCheckEdit.Name = "CustomPortCheckEdit";
            this.CustomPortCheckEdit.Properties.Caption = "Custom:";
            this.CustomPortCheckEdit.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton2;
            this.CustomPortCheckEdit.Properties.RadioGroupIndex = 2;
            this.CustomPortCheckEdit.Size = new System.Drawing.Size(63, 20);
            this.CustomPortCheckEdit.StyleController = this.portLayoutControl;
            this.CustomPortCheckEdit.TabIndex = 10;
            this.CustomPortCheckEdit.TabStop = false;
            this.CustomPortCheckEdit.ToolTipController = this.toolTipController;
            this.CustomPortCheckEdit.CheckedChanged += new System.EventHandler(this.OnPortChanged);
            // 
            // DefaultPortCheckEdit
            // 
            this.DefaultPortCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.DefaultPortCheckEdit.Location = new System.Drawing.Point(15, 19);
            this.DefaultPortCheckEdit.Margin = new System.Windows.Forms.Padding(0);
            this.DefaultPortCheckEdit.Name = "DefaultPortCheckEdit";
            this.DefaultPortCheckEdit.Properties.Caption = "Default";
            this.DefaultPortCheckEdit.Properties.CheckBoxOptions.Style = DevExpress.XtraEditors.Controls.CheckBoxStyle.SvgRadioButton2;
            this.DefaultPortCheckEdit.Properties.RadioGroupIndex = 2;
            this.DefaultPortCheckEdit.Size = new System.Drawing.Size(117, 20);
            this.DefaultPortCheckEdit.StyleController = this.portLayoutControl;
            this.DefaultPortCheckEdit.TabIndex = 10;
            this.DefaultPortCheckEdit.TabStop = false;
            this.DefaultPortCheckEdit.ToolTipController = this.toolTipController;
            this.DefaultPortCheckEdit.CheckedChanged += new System.EventHandler(this.OnPortChanged);
            // 
            // portLabelControl
            // 
            this.portLabelControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.portLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.portLabelControl.Appearance.Options.UseFont = true;
            this.portLabelControl.Location = new System.Drawing.Point(15, 2);
            this.portLabelControl.Margin = new System.Windows.Forms.Padding(0);
            this.portLabelControl.Name = "portLabelControl";
            this.portLabelControl.Size = new System.Drawing.Size(27, 13);
            this.portLabelControl.StyleController = this.portLayoutControl;
            this.portLabelControl.TabIndex = 2;
            this.portLabelControl.Text = "Port:";
            // 
            // portLayoutControlGroup
            // 
            this.portLayoutControlGroup.CustomizationFormText = "portLayoutControlGroup";
            this.portLayoutControlGroup.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.portLayoutControlGroup.GroupBordersVisible = false;
            this.portLayoutControlGroup.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.portLabelLayoutControlItem,
            this.DefaultPortCheckEditLayoutControlItem,
            this.CustomPortCheckEditLayoutControlItem,
            this.PortTextBoxLayoutControlItem,
            this.emptySpaceItem2});
            this.portLayoutControlGroup.Name = "Root";
            this.portLayoutControlGroup.Padding = new DevExpress.XtraLayout.Utils.Padding(13, 0, 0, 0);
            this.portLayoutControlGroup.Size = new System.Drawing.Size(652, 69);
            this.portLayoutControlGroup.TextVisible = false;
            // 
            // portLabelLayoutControlItem
            // 
            this.portLabelLayoutControlItem.Control = this.portLabelControl;
            this.portLabelLayoutControlItem.Location = new System.Drawing.Point(0, 0);
            this.portLabelLayoutControlItem.Name = "portLabelLayoutControlItem";
            this.portLabelLayoutControlItem.Size = new System.Drawing.Size(121, 17);
            this.portLabelLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.portLabelLayoutControlItem.TextVisible = false;
            // 
            // DefaultPortCheckEditLayoutControlItem
            // 
            this.DefaultPortCheckEditLayoutControlItem.Control = this.DefaultPortCheckEdit;
            this.DefaultPortCheckEditLayoutControlItem.Location = new System.Drawing.Point(0, 17);
            this.DefaultPortCheckEditLayoutControlItem.Name = "DefaultPortCheckEditLayoutControlItem";
            this.DefaultPortCheckEditLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, 2, 0);
            this.DefaultPortCheckEditLayoutControlItem.Size = new System.Drawing.Size(121, 22);
            this.DefaultPortCheckEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.DefaultPortCheckEditLayoutControlItem.TextVisible = false;
            // 
            // CustomPortCheckEditLayoutControlItem
            // 
            this.CustomPortCheckEditLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.CustomPortCheckEditLayoutControlItem.Control = this.CustomPortCheckEdit;
            this.CustomPortCheckEditLayoutControlItem.Location = new System.Drawing.Point(0, 39);
            this.CustomPortCheckEditLayoutControlItem.Name = "CustomPortCheckEditLayoutControlItem";
            this.CustomPortCheckEditLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, -5, 0);
            this.CustomPortCheckEditLayoutControlItem.Size = new System.Drawing.Size(67, 30);
            this.CustomPortCheckEditLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.CustomPortCheckEditLayoutControlItem.TextVisible = false;
            // 
            // PortTextBoxLayoutControlItem
            // 
            this.PortTextBoxLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.PortTextBoxLayoutControlItem.Control = this.PortTextBox;
            this.PortTextBoxLayoutControlItem.Location = new System.Drawing.Point(67, 39);
            this.PortTextBoxLayoutControlItem.Name = "PortTextBoxLayoutControlItem";
            this.PortTextBoxLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 2, -5, 0);
            this.PortTextBoxLayoutControlItem.Size = new System.Drawing.Size(54, 30);
            this.PortTextBoxLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.PortTextBoxLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(121, 0);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(518, 69);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // buttonsLayoutControl
            // 
            this.buttonsLayoutControl.Controls.Add(this.backSimpleButton);
            this.buttonsLayoutControl.Controls.Add(this.acceptSimpleButton);
            this.buttonsLayoutControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonsLayoutControl.Location = new System.Drawing.Point(3, 410);
            this.buttonsLayoutControl.Name = "buttonsLayoutControl";
            this.buttonsLayoutControl.Root = this.Root;
            this.buttonsLayoutControl.Size = new System.Drawing.Size(652, 34);
            this.buttonsLayoutControl.TabIndex = 16;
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
            // acceptSimpleButton
            // 
            this.acceptSimpleButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.acceptSimpleButton.Appearance.Options.UseFont = true;
            this.acceptSimpleButton.Location = new System.Drawing.Point(558, 2);
            this.acceptSimpleButton.MaximumSize = new System.Drawing.Size(78, 30);
            this.acceptSimpleButton.MinimumSize = new System.Drawing.Size(78, 30);
            this.acceptSimpleButton.Name = "acceptSimpleButton";
            this.acceptSimpleButton.Size = new System.Drawing.Size(78, 30);
            this.acceptSimpleButton.StyleController = this.buttonsLayoutControl;
            this.acceptSimpleButton.TabIndex = 4;
            this.acceptSimpleButton.Text = "Accept";
            this.acceptSimpleButton.Click += new System.EventHandler(this.acceptSimpleButton_Click);
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.acceptButtonLayoutControlItem,
            this.backButtonLayoutControlItem,
            this.emptySpaceItem1});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(652, 34);
            this.Root.TextVisible = false;
            // 
            // acceptButtonLayoutControlItem
            // 
            this.acceptButtonLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.acceptButtonLayoutControlItem.Control = this.acceptSimpleButton;
            this.acceptButtonLayoutControlItem.Location = new System.Drawing.Point(558, 0);
            this.acceptButtonLayoutControlItem.Name = "acceptButtonLayoutControlItem";
            this.acceptButtonLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 16, 0, 0);
            this.acceptButtonLayoutControlItem.Size = new System.Drawing.Size(94, 34);
            this.acceptButtonLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.acceptButtonLayoutControlItem.TextVisible = false;
            // 
            // backButtonLayoutControlItem
            // 
            this.backButtonLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.backButtonLayoutControlItem.Control = this.backSimpleButton;
            this.backButtonLayoutControlItem.Location = new System.Drawing.Point(464, 0);
            this.backButtonLayoutControlItem.Name = "backButtonLayoutControlItem";
            this.backButtonLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 16, 0, 0);
            this.backButtonLayoutControlItem.Size = new System.Drawing.Size(94, 34);
            this.backButtonLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.backButtonLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 0);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(464, 34);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // ConfigureDomainControl
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "ConfigureDomainControl";
            this.Size = new System.Drawing.Size(658, 447);
            this.Load += new System.EventHandler(this.OnLoad);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AddressTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accessModeLayoutControl)).EndInit();
            this.accessModeLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DomainTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomSettingsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocalNetworkSettingsCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.accessModeLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DomainTextEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomSettingsCheckEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LocalNetworkSettingsCheckEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portLayoutControl)).EndInit();
            this.portLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PortTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomPortCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultPortCheckEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portLayoutControlGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.portLabelLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DefaultPortCheckEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CustomPortCheckEditLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PortTextBoxLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonsLayoutControl)).EndInit();
            this.buttonsLayoutControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.acceptButtonLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backButtonLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
    private DevExpress.XtraEditors.LabelControl descriptionLabelControl;
    private DevExpress.XtraEditors.LabelControl infoLabelControl;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private DevExpress.XtraEditors.TextEdit PortTextBox;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.CheckEdit LocalNetworkSettingsCheckEdit;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.LabelControl portLabelControl;
    private DevExpress.XtraEditors.CheckEdit DefaultPortCheckEdit;
    private DevExpress.XtraEditors.CheckEdit CustomPortCheckEdit;
    private DevExpress.XtraEditors.TextEdit AddressTextBox;
    private DevExpress.XtraEditors.TextEdit DomainTextEdit;
    private DevExpress.XtraEditors.CheckEdit CustomSettingsCheckEdit;
    private Brivitro.CustomControls.NonCustomizableLayoutControl buttonsLayoutControl;
    private DevExpress.XtraEditors.SimpleButton backSimpleButton;
    private DevExpress.XtraEditors.SimpleButton acceptSimpleButton;
    private DevExpress.XtraLayout.LayoutControlGroup Root;
    private DevExpress.XtraLayout.LayoutControlItem acceptButtonLayoutControlItem;
    private DevExpress.XtraLayout.LayoutControlItem backButtonLayoutControlItem;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
    private CustomControls.NonCustomizableLayoutControl accessModeLayoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup accessModeLayoutControlGroup;
    private DevExpress.XtraLayout.LayoutControlItem DomainTextEditLayoutControlItem;
    private DevExpress.XtraLayout.LayoutControlItem CustomSettingsCheckEditLayoutControlItem;
    private DevExpress.XtraLayout.LayoutControlItem layoutControlItem5;
    private CustomControls.NonCustomizableLayoutControl portLayoutControl;
    private DevExpress.XtraLayout.LayoutControlGroup portLayoutControlGroup;
    private DevExpress.XtraLayout.LayoutControlItem portLabelLayoutControlItem;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
    private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
    private DevExpress.XtraLayout.LayoutControlItem LocalNetworkSettingsCheckEditLayoutControlItem;
    private DevExpress.XtraLayout.LayoutControlItem DefaultPortCheckEditLayoutControlItem;
    private DevExpress.XtraLayout.LayoutControlItem CustomPortCheckEditLayoutControlItem;
    private DevExpress.XtraLayout.LayoutControlItem PortTextBoxLayoutControlItem;
    private DevExpress.Utils.ToolTipController toolTipController;
}
