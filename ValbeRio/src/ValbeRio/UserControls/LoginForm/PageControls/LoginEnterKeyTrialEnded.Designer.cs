namespace ValbeRio.UserControls.LoginForm.PageControls
{
    partial class LoginEnterKeyTrialEnded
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
            this.keyUserControl.BelowKeyText = "labelControl1";
            this.keyUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyUserControl.Image = null;
            this.keyUserControl.IsBelowKeyTextVisible = false;
            this.keyUserControl.IsImageVisible = false;
            this.keyUserControl.IsKeyProvided = false;
            this.keyUserControl.IsKeyTitleVisible = true;
            this.keyUserControl.IsMainActionButtonVisible = false;
            this.keyUserControl.IsMessageVisible = true;
            this.keyUserControl.IsTitleVisible = true;
            this.keyUserControl.KeyTitle = "Enter new license key:";
            this.keyUserControl.KeyValue = "";
            this.keyUserControl.Location = new System.Drawing.Point(0, 0);
            this.keyUserControl.MainActionButtonText = "Calculate subscription";
            this.keyUserControl.MainActionLink = "https://vendor.example/pricing";
            this.keyUserControl.Message = "Your trial ended. It's time to go pro. <href=https://vendor.example/pricing>Calculate subscription cost</href> or <href=mailto:sales@vendor.example>talk to sales</href>.";
            this.keyUserControl.MessageVerticalAlignment = DevExpress.Utils.VertAlignment.Top;
            this.keyUserControl.Name = "keyUserControl";
            this.keyUserControl.OpenLinks = true;
            this.keyUserControl.Size = new System.Drawing.Size(568, 391);
            this.keyUserControl.TabIndex = 0;
            this.keyUserControl.Title = "Trial ended";
            this.keyUserControl.TitleHeight = 72;
            this.keyUserControl.IsKeyProvidedChanged += new System.EventHandler<bool>(this.keyUserControl_IsKeyProvidedChanged);
            // 
            // LoginEnterKeyTrialEnded
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.keyUserControl);
            this.Name = "LoginEnterKeyTrialEnded";
            this.Size = new System.Drawing.Size(568, 391);
            this.ResumeLayout(false);
        }

        private ValbeRio.UserControls.LoginForm.OtherControls.KeyUserControl keyUserControl;
    }
}
