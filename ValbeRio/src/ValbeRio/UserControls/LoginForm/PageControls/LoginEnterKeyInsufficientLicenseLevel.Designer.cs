namespace ValbeRio.UserControls.LoginForm.PageControls
{
    partial class LoginEnterKeyInsufficientLicenseLevel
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
            this.keyUserControl = new ValbeRio.UserControls.LoginForm.OtherControls.KeyUserControl();
            this.SuspendLayout();
            // 
            // keyUserControl
            // 
            this.keyUserControl.BelowKeyText = "Don’t have new license key? <href=mailto:sales@vendor.example>Contact sales</href>.";
            this.keyUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyUserControl.Image = null;
            this.keyUserControl.IsBelowKeyTextVisible = true;
            this.keyUserControl.IsImageVisible = false;
            this.keyUserControl.IsKeyProvided = false;
            this.keyUserControl.IsKeyTitleVisible = true;
            this.keyUserControl.IsMainActionButtonVisible = false;
            this.keyUserControl.IsMessageVisible = true;
            this.keyUserControl.IsTitleVisible = true;
            this.keyUserControl.KeyTitle = "Paste different license key:";
            this.keyUserControl.KeyValue = "";
            this.keyUserControl.Location = new System.Drawing.Point(0, 0);
            this.keyUserControl.MainActionButtonText = "Talk to sales";
            this.keyUserControl.MainActionLink = "mailto:sales@vendor.example";
            this.keyUserControl.Message = "Brivitro Desktop does not support your <b>{licenseType}</b> license key.";
            this.keyUserControl.MessageVerticalAlignment = DevExpress.Utils.VertAlignment.Top;
            this.keyUserControl.Name = "keyUserControl";
            this.keyUserControl.OpenLinks = true;
            this.keyUserControl.Size = new System.Drawing.Size(629, 391);
            this.keyUserControl.TabIndex = 0;
            this.keyUserControl.Title = "Insufficient license level";
            this.keyUserControl.TitleHeight = 72;
            this.keyUserControl.IsKeyProvidedChanged += new System.EventHandler<bool>(this.keyUserControl_IsKeyProvidedChanged);
            // 
            // LoginEnterKeyInsufficientLicenseLevel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.keyUserControl);
            this.Name = "LoginEnterKeyInsufficientLicenseLevel";
            this.Size = new System.Drawing.Size(629, 391);
            this.ResumeLayout(false);
        }

        private ValbeRio.UserControls.LoginForm.OtherControls.KeyUserControl keyUserControl;
    }
}
