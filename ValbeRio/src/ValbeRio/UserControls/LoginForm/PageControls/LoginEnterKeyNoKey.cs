/*
 * Wizard page for entering a license key when none is present; a KeyUserControl handles input and
 * display. Each activation clears the field and reports through AllowNextChanged whether Next may
 * be enabled, and later key changes raise the event again. On Next, Action hands the key and the
 * repository kind to the LicenseTools stored by InitializeLicenseTools, which must be set before
 * Action runs.
 */
using ValbeRio.Data.Encryption;
using ValbeRio.Data.EventArgsDef;
using ValbeRio.UserControls.LoginForm.OtherControls;
using System;
using System.Windows.Forms;

namespace ValbeRio.UserControls.LoginForm.PageControls
{
    public partial class LoginEnterKeyNoKey : UserControl, ILoginControl, IActionLoginControl, IKeyPageControl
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

        public LoginEnterKeyNoKey()
        {
            InitializeComponent();
        }

        public LoginTabCommandEnum.LoginTabCommand GetNextCommand()
        {
            // Always Unknown, because this page's result comes from Action rather than from a tab
            // command.
            return LoginTabCommandEnum.LoginTabCommand.Unknown;
        }

        public void InitializeLicenseTools(OtherTools.LicenseTools licenseTools)
        {
            this.licenseTools = licenseTools;
        }

        public void TabActivated()
        {
            // Clears any earlier entry so that IsNextButtonAvailable, read right after, reflects
            // an empty field.
            keyUserControl.ClearKey();
            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new BoolEventArgs(IsNextButtonAvailable));
        }

        public ActionResult Action()
        {
            // The file flag is true only for a non-null ConnectionParemeters whose repository type
            // is FileRepository; it is false when ConnectionParemeters is null.
            var result = licenseTools.UseKey(keyUserControl.KeyValue, ConnectionParemeters?.RepositoryType == Brivitro.Data.Commands.Enums.DatabaseType.FileRepository, true, FindForm());
            // Continue becomes Reconnect, and every other result is returned unchanged.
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
            // Keeps IsNextButtonAvailable in step with the key control, so hosts that read the
            // property agree with the event they were sent.
            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new BoolEventArgs(e));
        }

        public bool Focus(bool forward) { return keyUserControl.Focus(forward); }
    }
}
