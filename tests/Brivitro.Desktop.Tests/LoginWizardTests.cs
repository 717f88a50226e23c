/*
 * Walks the login wizard's tab manager through its tabs and checks one wizard page. The manager
 * picks its first tab from the login mode and the licence flag, and Next moves on only with a
 * command the current tab accepts. Prev steps back through the history, and TabChangedHandler is
 * raised on each move. Reset starts again from the current mode's first tab.
 */
using System.Linq;
using ValbeRio.UserControls.LoginForm;
using Xunit;
using Command = ValbeRio.UserControls.LoginForm.LoginTabCommandEnum.LoginTabCommand;
using Tab = ValbeRio.UserControls.LoginForm.LoginTabEnum.LoginTab;

namespace Brivitro.Desktop.Tests
{
    public class LoginWizardTests
    {
        [Fact]
        public void TabManager_WalksTheWizardAndBack()
        {
            var manager = new LoginTabManager(LoginModeEnum.LoginMode.Default, true);
            int changes = 0;
            // The handler is attached after construction, so only the moves below are counted: two
            // Next calls and one Prev make 3.
            manager.TabChangedHandler += () => changes++;

            manager.Next(Command.New);
            manager.Next(Command.Server);
            Assert.Equal(Tab.NewServer, manager.ActualTab);

            manager.Prev();
            Assert.Equal(Tab.NewFileOrServer, manager.ActualTab);
            Assert.Equal(3, changes);
        }

        [Fact]
        public void TabManager_FirstLoginWithoutValidLicenceStartsOnKeyEntry()
        {
            Assert.Equal(Tab.EnterKey, new LoginTabManager(LoginModeEnum.LoginMode.FirstLogin, false).ActualTab);
            Assert.Equal(Tab.FileOrServer, new LoginTabManager(LoginModeEnum.LoginMode.FirstLogin, true).ActualTab);
            // In the default mode the wizard opens on the recent list even without a valid
            // licence.
            Assert.Equal(Tab.Recent, new LoginTabManager(LoginModeEnum.LoginMode.Default, false).ActualTab);
        }

        [Fact]
        public void TabManager_IgnoresCommandsTheTabDoesNotTake()
        {
            var manager = new LoginTabManager(LoginModeEnum.LoginMode.FirstLogin, false);
            // The key page leads on only through its own (Unknown) command: a valid key has to be entered first.
            manager.Next(Command.Server);
            Assert.Equal(Tab.EnterKey, manager.ActualTab);

            manager.Next(Command.Unknown);
            manager.Next(Command.File);
            // Unknown took the key page on to the file-or-server choice, and File leads from there
            // to the new-or-existing-file page.
            Assert.Equal(Tab.NewOrExistingFile, manager.ActualTab);
            // NewOrExistingFile takes no command at all.
            manager.Next(Command.New);
            Assert.Equal(Tab.NewOrExistingFile, manager.ActualTab);
        }

        [Fact]
        public void TabManager_PrevSkipsRepeatsAndStopsAtTheStart_ResetDropsHistory()
        {
            var manager = new LoginTabManager(LoginModeEnum.LoginMode.Default, true);
            manager.Next(Command.Existing);
            manager.ChangeTab(Tab.ExistingServer);
            // The second change to the same tab adds no extra step, so one Prev from here reaches
            // ExistingFileOrServer.
            manager.ChangeTab(Tab.ExistingServer);

            manager.Prev();
            Assert.Equal(Tab.ExistingFileOrServer, manager.ActualTab);
            manager.Prev();
            // The first of these two calls reaches Recent, the start of the history, and the
            // second leaves it there.
            manager.Prev();
            Assert.Equal(Tab.Recent, manager.ActualTab);

            manager.Next(Command.New);
            manager.LoginMode = LoginModeEnum.LoginMode.FirstLogin;
            // Reset uses the mode set just before it and the licence flag given to the
            // constructor, so it starts on FileOrServer and drops the earlier steps. The Prev
            // below then has nothing to go back to.
            manager.Reset();
            Assert.Equal(Tab.FileOrServer, manager.ActualTab);
            manager.Prev();
            Assert.Equal(Tab.FileOrServer, manager.ActualTab);
        }

        [Fact]
        public void NewOrExistingPage_OffersItsOptionsAndTurnsTheChoiceIntoTheCommand()
        {
            using (var page = new LoginNewOrExistingControl { StorageType = LoginStorageTypeEnum.LoginStorageType.File, FirstOption = "New file", SecondOption = "Open file" })
            {
                // Creating the control builds its child controls, so the options list exists and
                // can be found and inspected.
                page.CreateControl();
                var list = page.Controls.OfType<LoginCaptionHorizontalListBoxControl>().Single();
                Assert.Equal(new[] { LoginMenuOptionEnum.NewProject, LoginMenuOptionEnum.OpenProject }, list.Options.Select(o => o.Option).ToArray());
                Assert.Equal(-1, list.SelectedIndex);

                // After Focus(true) the page answers New, and choosing the second option turns its
                // answer into Existing.
                page.Focus(true);
                Assert.Equal(Command.New, page.GetNextCommand());
                list.SelectedIndex = 1;
                Assert.Equal(Command.Existing, page.GetNextCommand());
            }
        }
    }
}
