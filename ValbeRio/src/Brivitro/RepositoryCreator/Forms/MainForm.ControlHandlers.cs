/*
 * Handles UI events on the main wizard form. These include showing or hiding the password fields
 * by authentication choice, loading the last login data on startup, opening clicked hyperlinks and
 * enabling the upgrade page's Next button from an agreement checkbox. It also disposes the
 * designer's component container.
 */
using System;
using System.Diagnostics;

namespace Brivitro.RepositoryCreator.Forms
{
    public partial class MainForm : DevExpress.XtraEditors.XtraForm
    {
        // These six fields are declared in MainForm.cs (the same partial class):
        // private System.ComponentModel.IContainer components;
        // private DevExpress.XtraLayout.LayoutControlItem passwordUserLayoutControlItem;
        // private DevExpress.XtraLayout.LayoutControlItem confirmPasswordUserLayoutControlItem;
        // private DevExpress.XtraWizard.WizardPage upgradeWizardPage;
        // private DevExpress.XtraLayout.LayoutControlItem layoutControlItem2;
        // private DevExpress.XtraEditors.RadioGroup authenticationRadioGroup;
        private void authenticationRadioGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chained assignment gives all three items the same value. Their content shows
            // only when index 1 is selected, and any other index hides them again.
            layoutControlItem2.ContentVisible = passwordUserLayoutControlItem.ContentVisible = confirmPasswordUserLayoutControlItem.ContentVisible = (authenticationRadioGroup.SelectedIndex == 1);
        }

        private void wizardControl_DoubleClick(object sender, EventArgs e)
        {

        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            SetLastLoginData();
        }
        private void HyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            Process.Start(e.Link);
        }
        private void agreeCheckEdit_CheckedChanged(object sender, EventArgs e)
        {
            // Next follows the checkbox both ways, so unchecking it disables Next again.
            upgradeWizardPage.AllowNext = (sender as DevExpress.XtraEditors.CheckEdit).Checked;
        }
        protected override void Dispose(bool disposing)
        {
            // The components container can be null, so it is checked before disposing.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
