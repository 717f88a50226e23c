/*
 * Wizard page shown when a trial has ended, asking for a new license key. It follows the same
 * sequence as the other key pages: InitializeLicenseTools before Action, TabActivated clearing the
 * field and announcing Next availability, and Action mapping a Continue result from
 * LicenseTools.UseKey to Reconnect. The child's key-present changes are relayed through
 * AllowNextChanged without updating IsNextButtonAvailable, so that property holds the value
 * computed at the last activation.
 */
using ValbeRio.UserControls.LoginForm.OtherTools;
using Brivitro.LicenseHelperLibrary.License;
using System;
using System.Windows.Forms;

namespace ValbeRio.UserControls.LoginForm.PageControls
{
    public partial class LoginEnterKeyTrialEnded : UserControl, ILoginControl, IActionLoginControl, IKeyPageControl
    {
        private LicenseTools licenseTools;

        public event EventHandler AllowNextChanged;
        public event Action<LicenseKey> AfterSuccessfulLogin;
        public bool ContinueFocusNavigation { get; set; }
        public string NextButtonText { get { return "Next >"; } }
        public string PrevButtonText { get { return "< Back"; } }
        public bool IsNextButtonAvailable { get; set; }
        public bool IsPrevButtonVisible { get; set; } = true;
        public bool IsNextButtonVisible { get; set; } = true;
        public bool IsPrevButtonAvailable { get; set; } = true;
        public string KeyValue { get { return this.keyUserControl.KeyValue; } }
        public ConnectionParemeters ConnectionParemeters { get; set; }

        public LoginEnterKeyTrialEnded()
        {
            InitializeComponent();
        }

        public LoginTabCommandEnum.LoginTabCommand GetNextCommand()
        {
            return LoginTabCommandEnum.LoginTabCommand.Unknown;
        }

        public void InitializeLicenseTools(LicenseTools licenseTools)
        {
            this.licenseTools = licenseTools;
        }

        public void TabActivated()
        {
            this.keyUserControl.ClearKey();

            // Taken after ClearKey so the host sees the state of the freshly emptied field.
            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new Data.EventArgsDef.BoolEventArgs(IsNextButtonAvailable));
        }

        public ActionResult Action()
        {
            // Example: a repository of another database type passes false as the second argument,
            // as does a missing ConnectionParemeters.
            var mode = licenseTools.UseKey(this.keyUserControl.KeyValue, this.ConnectionParemeters?.RepositoryType == Data.Commands.Enums.DatabaseType.SQLServer, true, FindForm());

            // Only Continue is rewritten; every other mode reaches the host as UseKey returned it.
            return new ActionResult(mode == LoginActionContinueModeEnum.LoginActionContinueMode.Continue
                ? LoginActionContinueModeEnum.LoginActionContinueMode.Reconnect : mode);
        }

        public void SetFocus()
        {
            this.keyUserControl.SetKeyFieldFocus();
        }

        public void ClearKey()
        {
            this.keyUserControl.ClearKey();
        }

        private void keyUserControl_IsKeyProvidedChanged(object sender, bool e)
        {
            AllowNextChanged?.Invoke(this, new Data.EventArgsDef.BoolEventArgs(e));
        }

        public bool Focus(bool forward)
        {
            return keyUserControl.Focus(forward);
        }
    }
}
