namespace Brivitro.Web.Installer.Views.CartoonProgress
{
    partial class CartoonProgressControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.MarqueeProgressBarControl MarqueeProgressBar;
        private DevExpress.XtraEditors.ProgressBarControl ProgressBar;
        private DevExpress.XtraEditors.LabelControl TitleLabel;
        private DevExpress.XtraEditors.LabelControl ProgressLabel;
        private System.Windows.Forms.PictureBox CartoonBox;
        private System.Windows.Forms.Timer CartoonLoopTimer;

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
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.MarqueeProgressBar = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            this.ProgressBar = new DevExpress.XtraEditors.ProgressBarControl();
            this.TitleLabel = new DevExpress.XtraEditors.LabelControl();
            this.ProgressLabel = new DevExpress.XtraEditors.LabelControl();
            this.CartoonBox = new System.Windows.Forms.PictureBox();
            this.CartoonLoopTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.MarqueeProgressBar.Properties.BeginInit();
            this.ProgressBar.Properties.BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.CartoonBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.MarqueeProgressBar, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.ProgressBar, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.TitleLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ProgressLabel, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.CartoonBox, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(658, 447);
            this.tableLayoutPanel1.TabIndex = 10;
            // 
            // MarqueeProgressBar
            // 
            this.MarqueeProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.MarqueeProgressBar.EditValue = 0;
            this.MarqueeProgressBar.Location = new System.Drawing.Point(16, 354);
            this.MarqueeProgressBar.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.MarqueeProgressBar.Name = "MarqueeProgressBar";
            this.MarqueeProgressBar.Size = new System.Drawing.Size(626, 24);
            this.MarqueeProgressBar.TabIndex = 6;
            // 
            // ProgressBar
            // 
            this.ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressBar.Location = new System.Drawing.Point(16, 378);
            this.ProgressBar.Margin = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(626, 24);
            this.ProgressBar.TabIndex = 5;
            // 
            // TitleLabel
            // 
            this.TitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TitleLabel.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F);
            this.TitleLabel.Appearance.Options.UseFont = true;
            this.TitleLabel.AutoEllipsis = true;
            this.TitleLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.TitleLabel.Location = new System.Drawing.Point(16, 330);
            this.TitleLabel.Margin = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(626, 16);
            this.TitleLabel.TabIndex = 7;
            this.TitleLabel.Text = "Installing...";
            // 
            // ProgressLabel
            // 
            this.ProgressLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.ProgressLabel.Appearance.Options.UseTextOptions = true;
            this.ProgressLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.ProgressLabel.AutoEllipsis = true;
            this.ProgressLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.ProgressLabel.Location = new System.Drawing.Point(16, 410);
            this.ProgressLabel.Margin = new System.Windows.Forms.Padding(16, 8, 16, 8);
            this.ProgressLabel.Name = "ProgressLabel";
            this.ProgressLabel.Size = new System.Drawing.Size(626, 13);
            this.ProgressLabel.TabIndex = 8;
            this.ProgressLabel.Text = "5.3 MB / 28.5 MB";
            // 
            // CartoonBox
            // 
            this.CartoonBox.BackColor = System.Drawing.Color.White;
            this.CartoonBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CartoonBox.ErrorImage = null;
            this.CartoonBox.ImageLocation = "";
            this.CartoonBox.InitialImage = null;
            this.CartoonBox.Location = new System.Drawing.Point(0, 0);
            this.CartoonBox.Margin = new System.Windows.Forms.Padding(0);
            this.CartoonBox.Name = "CartoonBox";
            this.CartoonBox.Padding = new System.Windows.Forms.Padding(16, 16, 16, 8);
            this.CartoonBox.Size = new System.Drawing.Size(658, 322);
            this.CartoonBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.CartoonBox.TabIndex = 9;
            this.CartoonBox.TabStop = false;
            this.CartoonBox.MouseEnter += new System.EventHandler(this.OnCartoonBoxMouseEnter);
            this.CartoonBox.MouseLeave += new System.EventHandler(this.OnCartoonBoxMouseLeave);
            // 
            // CartoonLoopTimer
            // 
            this.CartoonLoopTimer.Enabled = true;
            this.CartoonLoopTimer.Interval = 30000;
            this.CartoonLoopTimer.Tick += new System.EventHandler(this.OnCartoonLoopTick);
            // 
            // CartoonProgressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "CartoonProgressControl";
            this.Size = new System.Drawing.Size(658, 447);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.MarqueeProgressBar.Properties.EndInit();
            this.ProgressBar.Properties.EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.CartoonBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
