namespace Brivitro.Web.Installer.Views.MissingFeatures
{
    partial class MissingFeaturesControlNew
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
            this.splashScreenManager = new DevExpress.XtraSplashScreen.SplashScreenManager(this, typeof(Brivitro.CustomControls.BaseWaitForm), true, true, typeof(System.Windows.Forms.UserControl));
            this.nonCustomizableLayoutControl1 = new Brivitro.CustomControls.NonCustomizableLayoutControl();
            this.additionalInfoLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.componentsGridControl = new DevExpress.XtraGrid.GridControl();
            this.componentsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.componentGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHypertextLabel1 = new DevExpress.XtraEditors.Repository.RepositoryItemHypertextLabel();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.reCheckSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.downloadAndInstallSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.skipCheckSimpleButton = new DevExpress.XtraEditors.SimpleButton();
            this.infoBelowLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.descriptionLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.titleLabelControl = new DevExpress.XtraEditors.LabelControl();
            this.Root = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            this.upperEmptySpaceItem = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItem2 = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem3 = new DevExpress.XtraLayout.LayoutControlItem();
            this.skipCheckSimpleButtonLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.downloadAndInstallSimpleButtonLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.reCheckSimpleButtonLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.componentsLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            this.additionalInfoLabelControlLayoutControlItem = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.nonCustomizableLayoutControl1)).BeginInit();
            this.nonCustomizableLayoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.componentsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.componentsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHypertextLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperEmptySpaceItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.skipCheckSimpleButtonLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadAndInstallSimpleButtonLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reCheckSimpleButtonLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.componentsLayoutControlItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalInfoLabelControlLayoutControlItem)).BeginInit();
            this.SuspendLayout();
            // 
            // splashScreenManager
            // 
            this.splashScreenManager.ClosingDelay = 500;
            // 
            // nonCustomizableLayoutControl1
            // 
            this.nonCustomizableLayoutControl1.AllowCustomization = false;
            this.nonCustomizableLayoutControl1.BackColor = System.Drawing.Color.Transparent;
            this.nonCustomizableLayoutControl1.Controls.Add(this.additionalInfoLabelControl);
            this.nonCustomizableLayoutControl1.Controls.Add(this.componentsGridControl);
            this.nonCustomizableLayoutControl1.Controls.Add(this.reCheckSimpleButton);
            this.nonCustomizableLayoutControl1.Controls.Add(this.downloadAndInstallSimpleButton);
            this.nonCustomizableLayoutControl1.Controls.Add(this.skipCheckSimpleButton);
            this.nonCustomizableLayoutControl1.Controls.Add(this.infoBelowLabelControl);
            this.nonCustomizableLayoutControl1.Controls.Add(this.descriptionLabelControl);
            this.nonCustomizableLayoutControl1.Controls.Add(this.titleLabelControl);
            this.nonCustomizableLayoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nonCustomizableLayoutControl1.Location = new System.Drawing.Point(0, 0);
            this.nonCustomizableLayoutControl1.Name = "nonCustomizableLayoutControl1";
            this.nonCustomizableLayoutControl1.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle(900, -1272, 650, 400);
            this.nonCustomizableLayoutControl1.Root = this.Root;
            this.nonCustomizableLayoutControl1.Size = new System.Drawing.Size(632, 459);
            this.nonCustomizableLayoutControl1.TabIndex = 0;
            this.nonCustomizableLayoutControl1.Text = "nonCustomizableLayoutControl1";
            this.nonCustomizableLayoutControl1.MouseLeave += new System.EventHandler(this.HideTooltipOnParentControlMouseLeave);
            this.nonCustomizableLayoutControl1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ShowTooltipForDisabledControlAsync);
            // 
            // additionalInfoLabelControl
            // 
            this.additionalInfoLabelControl.AllowHtmlString = true;
            this.additionalInfoLabelControl.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.additionalInfoLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.additionalInfoLabelControl.Location = new System.Drawing.Point(540, 373);
            this.additionalInfoLabelControl.Name = "additionalInfoLabelControl";
            this.additionalInfoLabelControl.Size = new System.Drawing.Size(76, 13);
            this.additionalInfoLabelControl.StyleController = this.nonCustomizableLayoutControl1;
            this.additionalInfoLabelControl.TabIndex = 11;
            this.additionalInfoLabelControl.Text = "* additional info";
            // 
            // componentsGridControl
            // 
            this.componentsGridControl.Location = new System.Drawing.Point(16, 135);
            this.componentsGridControl.MainView = this.componentsGridView;
            this.componentsGridControl.Name = "componentsGridControl";
            this.componentsGridControl.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemHypertextLabel1});
            this.componentsGridControl.Size = new System.Drawing.Size(600, 234);
            this.componentsGridControl.TabIndex = 10;
            this.componentsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.componentsGridView});
            // 
            // componentsGridView
            // 
            this.componentsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.componentGridColumn,
            this.gridColumn2,
            this.gridColumn3});
            this.componentsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.componentsGridView.GridControl = this.componentsGridControl;
            this.componentsGridView.Name = "componentsGridView";
            this.componentsGridView.OptionsBehavior.ReadOnly = true;
            this.componentsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.componentsGridView.OptionsCustomization.AllowColumnResizing = false;
            this.componentsGridView.OptionsCustomization.AllowFilter = false;
            this.componentsGridView.OptionsCustomization.AllowGroup = false;
            this.componentsGridView.OptionsCustomization.AllowSort = false;
            this.componentsGridView.OptionsFilter.AllowFilterEditor = false;
            this.componentsGridView.OptionsFilter.AllowMRUFilterList = false;
            this.componentsGridView.OptionsMenu.EnableColumnMenu = false;
            this.componentsGridView.OptionsMenu.EnableFooterMenu = false;
            this.componentsGridView.OptionsMenu.EnableGroupPanelMenu = false;
            this.componentsGridView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
            this.componentsGridView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.componentsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.componentsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.componentsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.componentsGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.componentsGridView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.componentsGridView.OptionsView.RowAutoHeight = true;
            this.componentsGridView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.componentsGridView.OptionsView.ShowGroupPanel = false;
            this.componentsGridView.OptionsView.ShowIndicator = false;
            this.componentsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.GridViewPopupMenuShowing);
            // 
            // componentGridColumn
            // 
            this.componentGridColumn.Caption = "Component";
            this.componentGridColumn.FieldName = "ComponentName";
            this.componentGridColumn.Name = "componentGridColumn";
            this.componentGridColumn.OptionsColumn.AllowEdit = false;
            this.componentGridColumn.Visible = true;
            this.componentGridColumn.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Status";
            this.gridColumn2.ColumnEdit = this.repositoryItemHypertextLabel1;
            this.gridColumn2.FieldName = "Status";
            this.gridColumn2.MaxWidth = 100;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // repositoryItemHypertextLabel1
            // 
            this.repositoryItemHypertextLabel1.Name = "repositoryItemHypertextLabel1";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Download link";
            this.gridColumn3.ColumnEdit = this.repositoryItemHypertextLabel1;
            this.gridColumn3.FieldName = "DownloadLink";
            this.gridColumn3.MaxWidth = 120;
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // reCheckSimpleButton
            // 
            this.reCheckSimpleButton.Location = new System.Drawing.Point(324, 429);
            this.reCheckSimpleButton.MaximumSize = new System.Drawing.Size(65, 30);
            this.reCheckSimpleButton.MinimumSize = new System.Drawing.Size(65, 30);
            this.reCheckSimpleButton.Name = "reCheckSimpleButton";
            this.reCheckSimpleButton.Size = new System.Drawing.Size(65, 30);
            this.reCheckSimpleButton.StyleController = this.nonCustomizableLayoutControl1;
            this.reCheckSimpleButton.TabIndex = 9;
            this.reCheckSimpleButton.Text = "Re-check";
            this.reCheckSimpleButton.ToolTip = "Re-check if the required components are installed on the machine.";
            this.reCheckSimpleButton.ToolTipController = this.toolTipController;
            this.reCheckSimpleButton.Click += new System.EventHandler(this.reCheckSimpleButton_Click);
            // 
            // toolTipController
            // 
            this.toolTipController.AllowHtmlText = true;
            this.toolTipController.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.toolTipController.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.ToolTipControllerHyperlinkClick);
            // 
            // downloadAndInstallSimpleButton
            // 
            this.downloadAndInstallSimpleButton.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.downloadAndInstallSimpleButton.Appearance.Options.UseFont = true;
            this.downloadAndInstallSimpleButton.Location = new System.Drawing.Point(405, 429);
            this.downloadAndInstallSimpleButton.MaximumSize = new System.Drawing.Size(130, 30);
            this.downloadAndInstallSimpleButton.MinimumSize = new System.Drawing.Size(130, 30);
            this.downloadAndInstallSimpleButton.Name = "downloadAndInstallSimpleButton";
            this.downloadAndInstallSimpleButton.Size = new System.Drawing.Size(130, 30);
            this.downloadAndInstallSimpleButton.StyleController = this.nonCustomizableLayoutControl1;
            this.downloadAndInstallSimpleButton.TabIndex = 8;
            this.downloadAndInstallSimpleButton.Text = "Download and install";
            this.downloadAndInstallSimpleButton.ToolTipController = this.toolTipController;
            this.downloadAndInstallSimpleButton.Click += new System.EventHandler(this.DownloadAndInstallSimpleButtonClickAsync);
            // 
            // skipCheckSimpleButton
            // 
            this.skipCheckSimpleButton.Location = new System.Drawing.Point(551, 429);
            this.skipCheckSimpleButton.MaximumSize = new System.Drawing.Size(65, 30);
            this.skipCheckSimpleButton.MinimumSize = new System.Drawing.Size(65, 30);
            this.skipCheckSimpleButton.Name = "skipCheckSimpleButton";
            this.skipCheckSimpleButton.Size = new System.Drawing.Size(65, 30);
            this.skipCheckSimpleButton.StyleController = this.nonCustomizableLayoutControl1;
            this.skipCheckSimpleButton.TabIndex = 7;
            this.skipCheckSimpleButton.Text = "Skip check";
            this.skipCheckSimpleButton.ToolTip = "Skip the verification and continue";
            this.skipCheckSimpleButton.ToolTipController = this.toolTipController;
            this.skipCheckSimpleButton.Click += new System.EventHandler(this.skipCheckSimpleButton_Click);
            // 
            // infoBelowLabelControl
            // 
            this.infoBelowLabelControl.AllowHtmlString = true;
            this.infoBelowLabelControl.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.infoBelowLabelControl.Location = new System.Drawing.Point(2, 390);
            this.infoBelowLabelControl.Name = "infoBelowLabelControl";
            this.infoBelowLabelControl.Padding = new System.Windows.Forms.Padding(16, 8, 16, 16);
            this.infoBelowLabelControl.Size = new System.Drawing.Size(628, 37);
            this.infoBelowLabelControl.StyleController = this.nonCustomizableLayoutControl1;
            this.infoBelowLabelControl.TabIndex = 6;
            this.infoBelowLabelControl.Text = "Info below";
            this.infoBelowLabelControl.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.OnHyperlinkClick);
            // 
            // descriptionLabelControl
            // 
            this.descriptionLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.descriptionLabelControl.Appearance.Options.UseFont = true;
            this.descriptionLabelControl.Location = new System.Drawing.Point(2, 99);
            this.descriptionLabelControl.Name = "descriptionLabelControl";
            this.descriptionLabelControl.Padding = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.descriptionLabelControl.Size = new System.Drawing.Size(487, 32);
            this.descriptionLabelControl.StyleController = this.nonCustomizableLayoutControl1;
            this.descriptionLabelControl.TabIndex = 5;
            this.descriptionLabelControl.Text = "Some components need to be downloaded and installed to setup Brivitro Portal.";
            // 
            // titleLabelControl
            // 
            this.titleLabelControl.Appearance.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.titleLabelControl.Appearance.Options.UseFont = true;
            this.titleLabelControl.Location = new System.Drawing.Point(2, 62);
            this.titleLabelControl.Name = "titleLabelControl";
            this.titleLabelControl.Padding = new System.Windows.Forms.Padding(16, 8, 16, 0);
            this.titleLabelControl.Size = new System.Drawing.Size(249, 33);
            this.titleLabelControl.StyleController = this.nonCustomizableLayoutControl1;
            this.titleLabelControl.TabIndex = 4;
            this.titleLabelControl.Text = "Components missing";
            // 
            // Root
            // 
            this.Root.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.Root.GroupBordersVisible = false;
            this.Root.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItem1,
            this.upperEmptySpaceItem,
            this.layoutControlItem2,
            this.layoutControlItem3,
            this.skipCheckSimpleButtonLayoutControlItem,
            this.downloadAndInstallSimpleButtonLayoutControlItem,
            this.reCheckSimpleButtonLayoutControlItem,
            this.emptySpaceItem2,
            this.componentsLayoutControlItem,
            this.additionalInfoLabelControlLayoutControlItem});
            this.Root.Name = "Root";
            this.Root.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 0);
            this.Root.Size = new System.Drawing.Size(632, 459);
            this.Root.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.titleLabelControl;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 60);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(632, 37);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // upperEmptySpaceItem
            // 
            this.upperEmptySpaceItem.AllowHotTrack = false;
            this.upperEmptySpaceItem.Location = new System.Drawing.Point(0, 0);
            this.upperEmptySpaceItem.MaxSize = new System.Drawing.Size(0, 60);
            this.upperEmptySpaceItem.MinSize = new System.Drawing.Size(10, 60);
            this.upperEmptySpaceItem.Name = "upperEmptySpaceItem";
            this.upperEmptySpaceItem.Size = new System.Drawing.Size(632, 60);
            this.upperEmptySpaceItem.SizeConstraintsType = DevExpress.XtraLayout.SizeConstraintsType.Custom;
            this.upperEmptySpaceItem.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItem2
            // 
            this.layoutControlItem2.Control = this.descriptionLabelControl;
            this.layoutControlItem2.Location = new System.Drawing.Point(0, 97);
            this.layoutControlItem2.Name = "layoutControlItem2";
            this.layoutControlItem2.Size = new System.Drawing.Size(632, 36);
            this.layoutControlItem2.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem2.TextVisible = false;
            // 
            // layoutControlItem3
            // 
            this.layoutControlItem3.Control = this.infoBelowLabelControl;
            this.layoutControlItem3.Location = new System.Drawing.Point(0, 388);
            this.layoutControlItem3.Name = "layoutControlItem3";
            this.layoutControlItem3.Size = new System.Drawing.Size(632, 41);
            this.layoutControlItem3.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem3.TextVisible = false;
            // 
            // skipCheckSimpleButtonLayoutControlItem
            // 
            this.skipCheckSimpleButtonLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.skipCheckSimpleButtonLayoutControlItem.Control = this.skipCheckSimpleButton;
            this.skipCheckSimpleButtonLayoutControlItem.Location = new System.Drawing.Point(551, 429);
            this.skipCheckSimpleButtonLayoutControlItem.Name = "skipCheckSimpleButtonLayoutControlItem";
            this.skipCheckSimpleButtonLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 16, 0, 0);
            this.skipCheckSimpleButtonLayoutControlItem.Size = new System.Drawing.Size(81, 30);
            this.skipCheckSimpleButtonLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.skipCheckSimpleButtonLayoutControlItem.TextVisible = false;
            this.skipCheckSimpleButtonLayoutControlItem.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            // 
            // downloadAndInstallSimpleButtonLayoutControlItem
            // 
            this.downloadAndInstallSimpleButtonLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.downloadAndInstallSimpleButtonLayoutControlItem.Control = this.downloadAndInstallSimpleButton;
            this.downloadAndInstallSimpleButtonLayoutControlItem.Location = new System.Drawing.Point(405, 429);
            this.downloadAndInstallSimpleButtonLayoutControlItem.Name = "downloadAndInstallSimpleButtonLayoutControlItem";
            this.downloadAndInstallSimpleButtonLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 16, 0, 0);
            this.downloadAndInstallSimpleButtonLayoutControlItem.Size = new System.Drawing.Size(146, 30);
            this.downloadAndInstallSimpleButtonLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.downloadAndInstallSimpleButtonLayoutControlItem.TextVisible = false;
            // 
            // reCheckSimpleButtonLayoutControlItem
            // 
            this.reCheckSimpleButtonLayoutControlItem.ContentVertAlignment = DevExpress.Utils.VertAlignment.Center;
            this.reCheckSimpleButtonLayoutControlItem.Control = this.reCheckSimpleButton;
            this.reCheckSimpleButtonLayoutControlItem.Location = new System.Drawing.Point(324, 429);
            this.reCheckSimpleButtonLayoutControlItem.Name = "reCheckSimpleButtonLayoutControlItem";
            this.reCheckSimpleButtonLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(0, 16, 0, 0);
            this.reCheckSimpleButtonLayoutControlItem.Size = new System.Drawing.Size(81, 30);
            this.reCheckSimpleButtonLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.reCheckSimpleButtonLayoutControlItem.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(0, 429);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(324, 30);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // componentsLayoutControlItem
            // 
            this.componentsLayoutControlItem.Control = this.componentsGridControl;
            this.componentsLayoutControlItem.Location = new System.Drawing.Point(0, 133);
            this.componentsLayoutControlItem.Name = "componentsLayoutControlItem";
            this.componentsLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(16, 16, 2, 2);
            this.componentsLayoutControlItem.Size = new System.Drawing.Size(632, 238);
            this.componentsLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.componentsLayoutControlItem.TextVisible = false;
            // 
            // additionalInfoLabelControlLayoutControlItem
            // 
            this.additionalInfoLabelControlLayoutControlItem.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.additionalInfoLabelControlLayoutControlItem.Control = this.additionalInfoLabelControl;
            this.additionalInfoLabelControlLayoutControlItem.Location = new System.Drawing.Point(0, 371);
            this.additionalInfoLabelControlLayoutControlItem.Name = "additionalInfoLabelControlLayoutControlItem";
            this.additionalInfoLabelControlLayoutControlItem.Padding = new DevExpress.XtraLayout.Utils.Padding(2, 16, 2, 2);
            this.additionalInfoLabelControlLayoutControlItem.Size = new System.Drawing.Size(632, 17);
            this.additionalInfoLabelControlLayoutControlItem.TextSize = new System.Drawing.Size(0, 0);
            this.additionalInfoLabelControlLayoutControlItem.TextVisible = false;
            // 
            // MissingFeaturesControlNew
            // 
            this.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nonCustomizableLayoutControl1);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Name = "MissingFeaturesControlNew";
            this.Size = new System.Drawing.Size(632, 459);
            ((System.ComponentModel.ISupportInitialize)(this.nonCustomizableLayoutControl1)).EndInit();
            this.nonCustomizableLayoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.componentsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.componentsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHypertextLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Root)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.upperEmptySpaceItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.skipCheckSimpleButtonLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.downloadAndInstallSimpleButtonLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reCheckSimpleButtonLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.componentsLayoutControlItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.additionalInfoLabelControlLayoutControlItem)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Brivitro.CustomControls.NonCustomizableLayoutControl nonCustomizableLayoutControl1;
        private DevExpress.XtraEditors.LabelControl titleLabelControl;
        private DevExpress.XtraLayout.LayoutControlGroup Root;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
        private DevExpress.XtraLayout.EmptySpaceItem upperEmptySpaceItem;
        private DevExpress.XtraEditors.LabelControl descriptionLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        private DevExpress.XtraEditors.LabelControl infoBelowLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem3;
        private DevExpress.XtraEditors.SimpleButton skipCheckSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem skipCheckSimpleButtonLayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton downloadAndInstallSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem downloadAndInstallSimpleButtonLayoutControlItem;
        private DevExpress.XtraEditors.SimpleButton reCheckSimpleButton;
        private DevExpress.XtraLayout.LayoutControlItem reCheckSimpleButtonLayoutControlItem;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraGrid.GridControl componentsGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView componentsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn componentGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraLayout.LayoutControlItem componentsLayoutControlItem;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.Utils.ToolTipController toolTipController;
        private DevExpress.XtraEditors.LabelControl additionalInfoLabelControl;
        private DevExpress.XtraLayout.LayoutControlItem additionalInfoLabelControlLayoutControlItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemHypertextLabel repositoryItemHypertextLabel1;
        private DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager;
    }
}
