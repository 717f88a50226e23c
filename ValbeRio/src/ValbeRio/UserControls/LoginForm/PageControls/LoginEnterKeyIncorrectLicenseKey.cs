/*
 * Wizard page that asks for a new license key after the current one was found incorrect; a
 * KeyUserControl handles the input and display. Each time the page is activated it clears the
 * field and reports through AllowNextChanged whether Next may be enabled, and afterwards that
 * state follows the key control's IsKeyProvidedChanged. On Next, Action passes the key to the
 * LicenseTools given by InitializeLicenseTools, which therefore has to be called before Action.
 */
using ValbeRio.Data.Encryption;
using ValbeRio.Data.EventArgsDef;
using ValbeRio.UserControls.LoginForm.OtherControls;
using System;
using System.Windows.Forms;

namespace ValbeRio.UserControls.LoginForm.PageControls
{
    public partial class LoginEnterKeyIncorrectLicenseKey : UserControl, ILoginControl, IActionLoginControl, IKeyPageControl
    {
        LoginForm.OtherTools.LicenseTools licenseTools;
        public event EventHandler AllowNextChanged;
        public event Action<LicenseHelperLibrary.License.LicenseKey> AfterSuccessfulLogin;
        public bool ContinueFocusNavigation { get; set; }

        public string NextButtonText => "Next >";
        public string PrevButtonText => "< Back";
        public bool IsNextButtonAvailable { get; set; }

        public bool IsPrevButtonVisible { get; set; } = true;
        public bool IsNextButtonVisible { get; set; } = true;

        public bool IsPrevButtonAvailable { get; set; } = true;

        public string KeyValue => keyUserControl.KeyValue;

        public LicenseHelperLibrary.License.ConnectionParemeters ConnectionParemeters { get; set; }

        public LoginEnterKeyIncorrectLicenseKey()
        {
            InitializeComponent();
        }

        public LoginTabCommandEnum.LoginTabCommand GetNextCommand()
        {
            // This page supplies no tab command; its outcome comes back from Action instead.
            return LoginTabCommandEnum.LoginTabCommand.Unknown;
        }

        public void InitializeLicenseTools(OtherTools.LicenseTools licenseTools)
        {
            this.licenseTools = licenseTools;
        }

        public void TabActivated()
        {
            // Clearing first means a key typed on an earlier visit never carries over, so Next
            // normally starts disabled.
            keyUserControl.ClearKey();
            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new BoolEventArgs(IsNextButtonAvailable));
        }

        public ActionResult Action()
        {
            // The file flag is true only when ConnectionParemeters is set and its repository type
            // is FileRepository. With a null ConnectionParemeters the null-conditional yields
            // null, which is not equal to the enum value, so the flag is false.
            var result = licenseTools.UseKey(keyUserControl.KeyValue, ConnectionParemeters?.RepositoryType == Brivitro.Data.Commands.Enums.DatabaseType.FileRepository, true, FindForm());
            // Continue is turned into Reconnect; every other result from UseKey is returned
            // unchanged.
            return new ActionResult(result == LoginActionContinueModeEnum.LoginActionContinueMode.Continue
                ? LoginActionContinueModeEnum.LoginActionContinueMode.Reconnect
                : result);
        }

        public void SetFocus()
        {
            keyUserControl.SetKeyFieldFocus();
        }

        public void ClearKey()
        {
            keyUserControl.ClearKey();
        }

        private void keyUserControl_IsKeyProvidedChanged(object sender, bool e)
        {
            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new BoolEventArgs(e));
        }

        public bool Focus(bool forward) { return keyUserControl.Focus(forward); }
    }
}
