/*
 * Drives navigation between login tabs as a small state machine: a table maps each tab and command
 * to the next tab, and a stack records the path so Prev can go back. The constructor picks the
 * start tab from the login mode and license flag. Next looks up the current tab and the command in
 * the table, and ChangeTab pushes the result and raises TabChangedHandler, whose listeners read
 * ActualTab to show the new tab. Reset empties the history and repeats the start choice.
 */
using System.Collections.Generic;

namespace ValbeRio.UserControls.LoginForm
{
    public class LoginTabManager
    {
        /// <summary>
        /// Raised after each push and after each Prev that pops; it carries no arguments, so
        /// subscribers read ActualTab.
        /// </summary>
        public event System.Action TabChangedHandler;

        /// <summary>
        /// Stack.Peek throws on an empty stack, but the stack always holds at least one tab here:
        /// Init pushes one and Prev never pops the last.
        /// </summary>
        public LoginTabEnum.LoginTab ActualTab { get { return visitedTabs.Peek(); } }

        /// <summary>
        /// Init reads this, so a new value takes effect only at the next Reset.
        /// </summary>
        public LoginModeEnum.LoginMode LoginMode { get; set; }

        private bool hasValidLicense;

        /// <summary>
        /// Transition table: outer key is the current tab, inner key the command, value the tab to
        /// move to. A tab or command with no entry makes Next do nothing. The EnterKey tabs move on
        /// to FileOrServer with the Unknown command, and NewOrExistingFile has an empty map, so
        /// Next never leaves it.
        /// </summary>
        private Dictionary<LoginTabEnum.LoginTab, Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>> commands = new Dictionary<LoginTabEnum.LoginTab, Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>>()
        {
            {LoginTabEnum.LoginTab.FileOrServer, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.File, LoginTabEnum.LoginTab.NewOrExistingFile},
                { LoginTabCommandEnum.LoginTabCommand.Server, LoginTabEnum.LoginTab.NewOrExistingServer}
                } },
            {LoginTabEnum.LoginTab.NewOrExistingFile, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() },
            {LoginTabEnum.LoginTab.EnterKey, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.Unknown, LoginTabEnum.LoginTab.FileOrServer}
                } },
            {LoginTabEnum.LoginTab.EnterKeyInsufficientLicenseLevel, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.Unknown, LoginTabEnum.LoginTab.FileOrServer}
                } },
            {LoginTabEnum.LoginTab.EnterKeySubscriptionExpired, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.Unknown, LoginTabEnum.LoginTab.FileOrServer}
                } },
            {LoginTabEnum.LoginTab.EnterKeyTrialEnded, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.Unknown, LoginTabEnum.LoginTab.FileOrServer}
                } },
            {LoginTabEnum.LoginTab.EnterKeyVersionNotSupported, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.Unknown, LoginTabEnum.LoginTab.FileOrServer}
                } },
            {LoginTabEnum.LoginTab.EnterKeyInsufficientLicenseKey, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.Unknown, LoginTabEnum.LoginTab.FileOrServer}
                } },
            {LoginTabEnum.LoginTab.EnterKeyNoKey, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.Unknown, LoginTabEnum.LoginTab.FileOrServer}
                } },
            {LoginTabEnum.LoginTab.EnterKeyIncorrectLicenseKey, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.Unknown, LoginTabEnum.LoginTab.FileOrServer}
                } },
            {LoginTabEnum.LoginTab.NewFileOrServer, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.Server, LoginTabEnum.LoginTab.NewServer} }
            },
            {LoginTabEnum.LoginTab.ExistingFileOrServer, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>() {
                { LoginTabCommandEnum.LoginTabCommand.Server, LoginTabEnum.LoginTab.ExistingServer} }
            },
            {LoginTabEnum.LoginTab.NewOrExistingServer, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>(){
                { LoginTabCommandEnum.LoginTabCommand.New, LoginTabEnum.LoginTab.NewServer},
                { LoginTabCommandEnum.LoginTabCommand.Existing, LoginTabEnum.LoginTab.ExistingServer} }
            },
            {LoginTabEnum.LoginTab.Recent, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>(){
                { LoginTabCommandEnum.LoginTabCommand.New, LoginTabEnum.LoginTab.NewFileOrServer},
                { LoginTabCommandEnum.LoginTabCommand.Existing, LoginTabEnum.LoginTab.ExistingFileOrServer} }
            },
            {LoginTabEnum.LoginTab.NewServer, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>(){
                { LoginTabCommandEnum.LoginTabCommand.CreateServer, LoginTabEnum.LoginTab.CreateServer} }
            },
            {LoginTabEnum.LoginTab.ExistingServer, new Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab>(){
                { LoginTabCommandEnum.LoginTabCommand.OpenServer, LoginTabEnum.LoginTab.OpenServer} }
            }
        };
        /// <summary>
        /// Navigation history with the current tab on top; the same tab can be pushed twice in a
        /// row, and Prev collapses such repeats.
        /// </summary>
        private Stack<LoginTabEnum.LoginTab> visitedTabs = new Stack<LoginTabEnum.LoginTab>();

        public LoginTabManager(LoginModeEnum.LoginMode loginMode, bool hasValidLicense)
        {
            LoginMode = loginMode;
            this.hasValidLicense = hasValidLicense;
            Init();
        }

        private void Init()
        {
            // Example: FirstLogin without a valid license starts on EnterKey; any mode other than
            // FirstLogin starts on Recent whatever the license.
            if (LoginMode == LoginModeEnum.LoginMode.FirstLogin)
            {
                if (hasValidLicense)
                    ChangeTab(LoginTabEnum.LoginTab.FileOrServer);
                else
                    ChangeTab(LoginTabEnum.LoginTab.EnterKey);
            }
            else
                ChangeTab(LoginTabEnum.LoginTab.Recent);
        }

        /// <summary>
        /// Clearing first matters: otherwise the start tab would be pushed on top of the old
        /// history and Prev could walk back into tabs from before the reset.
        /// </summary>
        public void Reset()
        {
            visitedTabs.Clear();
            Init();
        }

        /// <summary>
        /// Uses the current tab as the table row; e.g. on Recent, Next(New) moves to
        /// NewFileOrServer, while Next(File) is ignored because Recent has no File entry.
        /// </summary>
        public void Next(LoginTabCommandEnum.LoginTabCommand command)
        {
            Next(ActualTab, command);
        }

        private void Next(LoginTabEnum.LoginTab tab, LoginTabCommandEnum.LoginTabCommand command)
        {
            ChangeTab(tab, command);
        }

        /// <summary>
        /// Silent on a miss: an unknown tab or command leaves the stack unchanged and fires no
        /// event.
        /// </summary>
        private void ChangeTab(LoginTabEnum.LoginTab tab, LoginTabCommandEnum.LoginTabCommand command)
        {
            Dictionary<LoginTabCommandEnum.LoginTabCommand, LoginTabEnum.LoginTab> pageCommands;
            if(!commands.TryGetValue(tab, out pageCommands))
                return;

            LoginTabEnum.LoginTab nextTab;
            if (!pageCommands.TryGetValue(command, out nextTab))
                return;

            ChangeTab(nextTab);
        }

        /// <summary>
        /// Public, so callers can jump to any tab directly without the table; it does not compare
        /// with the current tab, so repeats stack up.
        /// </summary>
        public void ChangeTab(LoginTabEnum.LoginTab tab)
        {
            visitedTabs.Push(tab);
            // Raised after the push so handlers already see the new ActualTab.
            if (TabChangedHandler != null)
                TabChangedHandler();
        }

        public void Prev()
        {
            // With a single tab there is nothing to go back to, so the call does nothing and fires
            // no event.
            if (visitedTabs.Count > 1)
            {
                var removed = LoginTabEnum.LoginTab.Undefined;
                // Pops until the top differs from the removed tab: from Recent, NewFileOrServer,
                // NewServer, NewServer it pops NewServer twice and stops on NewFileOrServer.
                do
                {
                    removed = visitedTabs.Pop();
                } while (visitedTabs.Count > 1 && removed == visitedTabs.Peek());

                if (TabChangedHandler != null)
                    TabChangedHandler();
            }
        }
    }
}
