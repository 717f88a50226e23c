namespace ValbeRio.UserControls.LoginForm
{
    partial class LoginNewServerControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginNewServerControl));
            this.menuImageCollection = new DevExpress.Utils.ImageCollection(this.components);
            this.repositoryCreatorControl = new ValbeRio.RepositoryCreator.RepositoryCreatorControl();
            ((System.ComponentModel.ISupportInitialize)(this.menuImageCollection)).BeginInit();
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
            // repositoryCreatorControl
            // 
            this.repositoryCreatorControl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.repositoryCreatorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.repositoryCreatorControl.IsCreateDatabase = false;
            this.repositoryCreatorControl.IsUpgraded = false;
            this.repositoryCreatorControl.Location = new System.Drawing.Point(0, 0);
            this.repositoryCreatorControl.LoginTabPreviousPage = null;
            this.repositoryCreatorControl.Name = "repositoryCreatorControl";
            this.repositoryCreatorControl.RepositoryJustCreated = false;
            this.repositoryCreatorControl.Size = new System.Drawing.Size(553, 488);
            this.repositoryCreatorControl.TabIndex = 0;
            // 
            // LoginNewServerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.repositoryCreatorControl);
            this.Name = "LoginNewServerControl";
            this.Size = new System.Drawing.Size(553, 488);
            ((System.ComponentModel.ISupportInitialize)(this.menuImageCollection)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.Utils.ImageCollection menuImageCollection;
        private ValbeRio.RepositoryCreator.RepositoryCreatorControl repositoryCreatorControl;
    }
}
