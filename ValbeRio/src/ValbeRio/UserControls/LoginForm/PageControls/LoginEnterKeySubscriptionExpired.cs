/*
 * Wizard page shown when a subscription has expired, collecting a new license key and showing the
 * expiry date. SetMessage replaces the designer's placeholder text with the actual date.
 * TabActivated clears any earlier key and reports Next availability, while the child's key-present
 * notifications keep IsNextButtonAvailable in step and are relayed through AllowNextChanged.
 * Action needs InitializeLicenseTools to have run, applies the key through LicenseTools.UseKey and
 * reports Reconnect in place of Continue.
 */
using ValbeRio.UserControls.LoginForm.OtherTools;
using Brivitro.LicenseHelperLibrary.License;
using System;
using System.Windows.Forms;

namespace ValbeRio.UserControls.LoginForm.PageControls
{
    public partial class LoginEnterKeySubscriptionExpired : UserControl, ILoginControl, IActionLoginControl, IKeyPageControl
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

        public LoginEnterKeySubscriptionExpired()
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
            // Clearing first means each visit starts empty, and the availability computed next
            // matches that state.
            this.keyUserControl.ClearKey();

            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new Data.EventArgsDef.BoolEventArgs(IsNextButtonAvailable));
        }

        public ActionResult Action()
        {
            // The SQL Server flag is false when ConnectionParemeters is null, because the
            // null-conditional comparison then yields false.
            var mode = licenseTools.UseKey(this.keyUserControl.KeyValue, this.ConnectionParemeters?.RepositoryType == Data.Commands.Enums.DatabaseType.SQLServer, true, FindForm());

            // Only Continue is rewritten to Reconnect; every other mode reaches the host as UseKey
            // returned it.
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

        public void SetMessage(DateTime keyExpirationDate)
        {
            // The date is rendered as a four-digit year, two-digit month and two-digit day joined
            // by hyphens, and the whole message is replaced; the second line repeats the href
            // markup used in the designer text so the contact link stays in the message.
            this.keyUserControl.Message = $"Your subscription expired on {keyExpirationDate:yyyy-MM-dd}."
                + Environment.NewLine + 
                "<href=mailto:sales@vendor.example>Contact sales</href> about renewal or enter new license key if you already have it.";
        }
        private void keyUserControl_IsKeyProvidedChanged(object sender, bool e)
        {
            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new Data.EventArgsDef.BoolEventArgs(e));
        }

        public bool Focus(bool forward)
        {
            return keyUserControl.Focus(forward);
        }
    }
}
