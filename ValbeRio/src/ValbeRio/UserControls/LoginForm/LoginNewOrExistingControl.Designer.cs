namespace ValbeRio.UserControls.LoginForm
{
    partial class LoginNewOrExistingControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginNewOrExistingControl));
            this.menuImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.captionListBoxControl = new ValbeRio.UserControls.LoginForm.LoginCaptionHorizontalListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.menuImageCollection)).BeginInit();
            this.SuspendLayout();
            // 
            // menuImageCollection
            // 
            this.menuImageCollection.ImageSize = new System.Drawing.Size(64, 64);
            this.menuImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("menuImageCollection.ImageStream")));
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.file_64, "file_64", typeof(global::ValbeRio.Properties.Resources), 0);
            this.menuImageCollection.Images.SetKeyName(0, "file_64");
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.server_64, "server_64", typeof(global::ValbeRio.Properties.Resources), 1);
            this.menuImageCollection.Images.SetKeyName(1, "server_64");
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.file_open_64, "file_open_64", typeof(global::ValbeRio.Properties.Resources), 2);
            this.menuImageCollection.Images.SetKeyName(2, "file_open_64");
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.server_connect_64, "server_connect_64", typeof(global::ValbeRio.Properties.Resources), 3);
            this.menuImageCollection.Images.SetKeyName(3, "server_connect_64");
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.file_add_64, "file_add_64", typeof(global::ValbeRio.Properties.Resources), 4);
            this.menuImageCollection.Images.SetKeyName(4, "file_add_64");
            this.menuImageCollection.InsertImage(global::ValbeRio.Properties.Resources.server_add_64, "server_add_64", typeof(global::ValbeRio.Properties.Resources), 5);
            this.menuImageCollection.Images.SetKeyName(5, "server_add_64");
            // 
            // captionListBoxControl
            // 
            this.captionListBoxControl.BackColor = System.Drawing.Color.White;
            this.captionListBoxControl.Caption = "New or existing";
            this.captionListBoxControl.CaptionImage = null;
            this.captionListBoxControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.captionListBoxControl.HeadersVisible = true;
            this.captionListBoxControl.Location = new System.Drawing.Point(0, 0);
            this.captionListBoxControl.MaximumSize = new System.Drawing.Size(0, 600);
            this.captionListBoxControl.Name = "captionListBoxControl";
            this.captionListBoxControl.OptionSize = new System.Drawing.Size(285, 285);
            this.captionListBoxControl.OptionsLabelVerticalAlignment = DevExpress.Utils.VertAlignment.Top;
            this.captionListBoxControl.Size = new System.Drawing.Size(471, 600);
            this.captionListBoxControl.SubCaption = "";
            this.captionListBoxControl.TabIndex = 0;
            this.captionListBoxControl.ToolTip = "";
            this.captionListBoxControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.captionListBoxControl1_MouseClick);
            this.captionListBoxControl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.captionListBoxControl_MouseDoubleClick);
            this.captionListBoxControl.SelectedItemChanged += new System.EventHandler(this.captionListBoxControl_SelectedItemChanged);
            // 
            // LoginNewOrExistingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.captionListBoxControl);
            this.Name = "LoginNewOrExistingControl";
            this.Size = new System.Drawing.Size(471, 711);
            this.Load += new System.EventHandler(this.LoginUserControl1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.menuImageCollection)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.ImageCollection menuImageCollection;
        private ValbeRio.UserControls.LoginForm.LoginCaptionHorizontalListBoxControl captionListBoxControl;
    }
}
