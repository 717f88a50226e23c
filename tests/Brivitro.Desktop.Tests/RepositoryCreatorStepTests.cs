/*
 * Drives the repository creator step control in memory. It creates the control and finds child
 * editors by name through the recursive Find helper. It then sets their values as a user would and
 * checks what the control derives from them: the tab captions, the caption label and the enabled
 * state of the Next action and the save-password box. Each test builds its own control inside a
 * using block, so the control is disposed afterwards.
 */
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using ValbeRio.RepositoryCreator;
using Xunit;

namespace Brivitro.Desktop.Tests
{
    public class RepositoryCreatorStepTests
    {
        /// <summary>
        /// Searches the whole control tree (searchAllChildren is true) and requires exactly one
        /// match. Single throws if the name is missing or appears twice, so a renamed designer
        /// field fails the test here rather than giving null later.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control => (T)root.Controls.Find(name, true).Single();

        [Fact]
        public void CreatorStep_ShowsItsPagesCaptionsAndAsksForCompleteConnectionDetails()
        {
            using (var step = new RepositoryCreatorControl())
            {
                // Creates the control and its children before they are looked up and edited.
                step.CreateControl();
                var tabs = Find<XtraTabControl>(step, "xtraTabControl");
                Assert.Equal(new[] { "welcome", "upgrade", "progress", "error", "completion" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());

                // Selecting the second page (upgrade) is expected to switch the text of the
                // caption label shown above the pages.
                tabs.SelectedTabPage = (XtraTabPage)tabs.TabPages[1];
                Assert.Equal("Repository upgrade required", Find<LabelControl>(step, "captionLabelControl").Text);

                // The Next action is expected to stay off until host, database and login are all
                // filled; host and database alone leave it off.
                Assert.False(step.AllowEnterNextAction);
                Find<TextEdit>(step, "hostTextEdit").Text = "db-host";
                Find<TextEdit>(step, "databaseTextEdit").Text = "repository";
                Assert.False(step.AllowEnterNextAction);
                Find<TextEdit>(step, "loginTextEdit").Text = "creator";
                Assert.True(step.AllowEnterNextAction);
            }
        }

        [Fact]
        public void CreatorStep_WindowsSignInTakesTheCurrentAccountAndGivesTheTypedLoginBack()
        {
            using (var step = new RepositoryCreatorControl())
            {
                step.CreateControl();
                var login = Find<TextEdit>(step, "loginTextEdit");
                var password = Find<TextEdit>(step, "passwordTextEdit");
                var savePassword = Find<CheckEdit>(step, "passwordCheckEdit");
                var authentication = Find<LookUpEdit>(step, "authenticationLookUpEdit");
                login.Text = "creator";
                password.Text = "secret";
                savePassword.Checked = true;

                // Value 1 is expected to select Windows sign-in. The login takes the current
                // Windows account name, the password is cleared, and the save-password box is
                // unchecked and disabled.
                authentication.EditValue = 1;
                Assert.Equal(WindowsIdentity.GetCurrent().Name, login.Text);
                Assert.Equal(string.Empty, password.Text);
                Assert.False(savePassword.Checked);
                Assert.False(savePassword.Enabled);

                // Switching to 2 is expected to restore the login typed before the switch and the
                // earlier state of the save-password box.
                authentication.EditValue = 2;
                Assert.Equal("creator", login.Text);
                Assert.True(savePassword.Checked);
                Assert.True(savePassword.Enabled);
            }
        }
    }
}
