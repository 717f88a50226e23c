/*
 * Wizard page shown when a license key's type is not supported; it asks for a different key
 * through a KeyUserControl. SetMessage names the rejected license type in the message. As on the
 * other key pages, activation clears the field and reports whether Next may be enabled, and Action
 * sends the key to the LicenseTools set by InitializeLicenseTools.
 */
using ValbeRio.Data.Encryption;
using ValbeRio.Data.EventArgsDef;
using ValbeRio.UserControls.LoginForm.OtherControls;
using Brivitro.LicenseHelperLibrary.License;
using System;
using System.Windows.Forms;

namespace ValbeRio.UserControls.LoginForm.PageControls
{
    public partial class LoginEnterKeyInsufficientLicenseLevel : UserControl, ILoginControl, IActionLoginControl, IKeyPageControl
    {
        LoginForm.OtherTools.LicenseTools licenseTools;
        public event EventHandler AllowNextChanged;
        public event Action<LicenseKey> AfterSuccessfulLogin;

        public bool ContinueFocusNavigation { get; set; }

        public string NextButtonText => "Next >";
        public string PrevButtonText => "< Back";
        public bool IsNextButtonAvailable { get; set; }

        public bool IsPrevButtonVisible { get; set; } = true;
        public bool IsNextButtonVisible { get; set; } = true;

        public bool IsPrevButtonAvailable { get; set; } = true;

        public string KeyValue => keyUserControl.KeyValue;
        public LicenseHelperLibrary.License.ConnectionParemeters ConnectionParemeters { get; set; }

        public LoginEnterKeyInsufficientLicenseLevel()
        {
            InitializeComponent();
        }

        public LoginTabCommandEnum.LoginTabCommand GetNextCommand()
        {
            // No tab command comes from this page; Action's result decides what happens next.
            return LoginTabCommandEnum.LoginTabCommand.Unknown;
        }

        public void InitializeLicenseTools(OtherTools.LicenseTools licenseTools)
        {
            this.licenseTools = licenseTools;
        }

        public void TabActivated()
        {
            keyUserControl.ClearKey();
            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new BoolEventArgs(IsNextButtonAvailable));
        }

        public ActionResult Action()
        {
            // The file flag is false when ConnectionParemeters is null and true only when its
            // repository type is FileRepository. The key is taken straight from the input control,
            // without trimming or checks here.
            var result = licenseTools.UseKey(keyUserControl.KeyValue, ConnectionParemeters?.RepositoryType == Brivitro.Data.Commands.Enums.DatabaseType.FileRepository, true, FindForm());
            // A Continue result is returned as Reconnect; all other results pass through as they
            // are.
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

        /// <summary>
        /// Replaces the designer message, which holds a literal {licenseType} placeholder until
        /// this method is called. The whole string is rebuilt each time instead of being
        /// substituted into the current message, so repeated calls leave no earlier type behind.
        /// The type text is formatted by ToShortStringWithoutEdition.
        /// </summary>
        public void SetMessage(LicenseHelperLibrary.Enums.LicenseTypeEnum.LicenseType licenseType)
        {
            keyUserControl.Message = $"Brivitro Desktop does not support your <b>{licenseType.ToShortStringWithoutEdition()}</b> license key.";
        }

        private void keyUserControl_IsKeyProvidedChanged(object sender, bool e)
        {
            // Passes on the key control's new state as the Next-allowed flag.
            AllowNextChanged?.Invoke(this, new BoolEventArgs(e));
        }

        public bool Focus(bool forward)
        {
            return keyUserControl.Focus(forward);
        }
    }
}
