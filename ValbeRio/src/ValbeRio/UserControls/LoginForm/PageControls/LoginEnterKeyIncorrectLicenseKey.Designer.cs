namespace ValbeRio.UserControls.LoginForm.PageControls
{
    partial class LoginEnterKeyIncorrectLicenseKey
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
            this.keyUserControl.BelowKeyText = "If you need help <href=mailto:support@vendor.example?subject=Incorrect license key>contact support</href>.";
            this.keyUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyUserControl.Image = null;
            this.keyUserControl.IsBelowKeyTextVisible = true;
            this.keyUserControl.IsImageVisible = false;
            this.keyUserControl.IsKeyProvided = false;
            this.keyUserControl.IsKeyTitleVisible = true;
            this.keyUserControl.IsMainActionButtonVisible = false;
            this.keyUserControl.IsMessageVisible = true;
            this.keyUserControl.IsTitleVisible = true;
            this.keyUserControl.KeyTitle = "Enter new license key:";
            this.keyUserControl.KeyValue = "";
            this.keyUserControl.Location = new System.Drawing.Point(0, 0);
            this.keyUserControl.MainActionButtonText = "Contact support";
            this.keyUserControl.MainActionLink = "mailto:support@vendor.example?subject=Incorrect license key";
            this.keyUserControl.Message = "Your license key is incorrect.";
            this.keyUserControl.MessageVerticalAlignment = DevExpress.Utils.VertAlignment.Top;
            this.keyUserControl.Name = "keyUserControl";
            this.keyUserControl.OpenLinks = true;
            this.keyUserControl.Size = new System.Drawing.Size(568, 422);
            this.keyUserControl.TabIndex = 0;
            this.keyUserControl.Title = "Incorrect license key";
            this.keyUserControl.TitleHeight = 72;
            this.keyUserControl.IsKeyProvidedChanged += new System.EventHandler<bool>(this.keyUserControl_IsKeyProvidedChanged);
            // 
            // LoginEnterKeyIncorrectLicenseKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.keyUserControl);
            this.Name = "LoginEnterKeyIncorrectLicenseKey";
            this.Size = new System.Drawing.Size(568, 422);
            this.ResumeLayout(false);
        }

        private ValbeRio.UserControls.LoginForm.OtherControls.KeyUserControl keyUserControl;
    }
}
