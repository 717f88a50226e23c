namespace ValbeRio.UserControls.LoginForm.PageControls
{
    partial class LoginEnterKey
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
            this.keyUserControl.BelowKeyText = "Don't have a license? <href=https://vendor.example/free-trial?utm_source=App&utm_medium=App>Try Brivitro for free</href>.";
            this.keyUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyUserControl.Image = ValbeRio.Properties.Resources.welcome_image;
            this.keyUserControl.IsBelowKeyTextVisible = true;
            this.keyUserControl.IsImageVisible = true;
            this.keyUserControl.IsKeyProvided = false;
            this.keyUserControl.IsKeyTitleVisible = true;
            this.keyUserControl.IsMainActionButtonVisible = false;
            this.keyUserControl.IsMessageVisible = true;
            this.keyUserControl.IsTitleVisible = true;
            this.keyUserControl.KeyTitle = "Enter license or trial key:";
            this.keyUserControl.KeyValue = "";
            this.keyUserControl.Location = new System.Drawing.Point(0, 0);
            this.keyUserControl.MainActionButtonText = "Start a free trial";
            this.keyUserControl.MainActionLink = "https://vendor.example/free-trial?utm_source=App&utm_medium=App";
            this.keyUserControl.Message = "You are on a right path to building a single source\r\nof truth about your data.";
            this.keyUserControl.MessageVerticalAlignment = DevExpress.Utils.VertAlignment.Top;
            this.keyUserControl.Name = "keyUserControl";
            this.keyUserControl.OpenLinks = true;
            this.keyUserControl.Size = new System.Drawing.Size(637, 391);
            this.keyUserControl.TabIndex = 5;
            this.keyUserControl.Title = "Welcome to Brivitro!";
            this.keyUserControl.TitleHeight = 36;
            this.keyUserControl.IsKeyProvidedChanged += new System.EventHandler<bool>(this.keyUserControl_IsKeyProvidedChanged);
            // 
            // LoginEnterKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.keyUserControl);
            this.Name = "LoginEnterKey";
            this.Size = new System.Drawing.Size(637, 391);
            this.ResumeLayout(false);
        }

        private ValbeRio.UserControls.LoginForm.OtherControls.KeyUserControl keyUserControl;
    }
}
