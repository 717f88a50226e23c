namespace ValbeRio.UserControls.LoginForm.PageControls
{
    partial class LoginEnterKeyNoKey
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginEnterKeyNoKey));
            this.keyUserControl = new ValbeRio.UserControls.LoginForm.OtherControls.KeyUserControl();
            this.SuspendLayout();
            // 
            // keyUserControl
            // 
            this.keyUserControl.BelowKeyText = "If you need help <href=mailto:support@vendor.example>contact support</href>.";
            this.keyUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.keyUserControl.Image = null;
            this.keyUserControl.IsBelowKeyTextVisible = true;
            this.keyUserControl.IsImageVisible = false;
            this.keyUserControl.IsKeyProvided = false;
            this.keyUserControl.IsKeyTitleVisible = true;
            this.keyUserControl.IsMainActionButtonVisible = false;
            this.keyUserControl.IsMessageVisible = true;
            this.keyUserControl.IsTitleVisible = true;
            this.keyUserControl.KeyTitle = "Enter your license key:";
            this.keyUserControl.KeyValue = "";
            this.keyUserControl.Location = new System.Drawing.Point(0, 0);
            this.keyUserControl.MainActionButtonText = "Get free trial";
            this.keyUserControl.MainActionLink = "https://vendor.example/free-trial?utm_source=App&utm_medium=App";
            this.keyUserControl.Message = resources.GetString("keyUserControl.Message");
            this.keyUserControl.MessageVerticalAlignment = DevExpress.Utils.VertAlignment.Top;
            this.keyUserControl.Name = "keyUserControl";
            this.keyUserControl.OpenLinks = true;
            this.keyUserControl.Size = new System.Drawing.Size(568, 378);
            this.keyUserControl.TabIndex = 0;
            this.keyUserControl.Title = "Enter license key";
            this.keyUserControl.TitleHeight = 72;
            this.keyUserControl.IsKeyProvidedChanged += new System.EventHandler<bool>(this.keyUserControl_IsKeyProvidedChanged);
            // 
            // LoginEnterKeyNoKey
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.keyUserControl);
            this.Name = "LoginEnterKeyNoKey";
            this.Size = new System.Drawing.Size(568, 378);
            this.ResumeLayout(false);
        }

        private ValbeRio.UserControls.LoginForm.OtherControls.KeyUserControl keyUserControl;
    }
}
