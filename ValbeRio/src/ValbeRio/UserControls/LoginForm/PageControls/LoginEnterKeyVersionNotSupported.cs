/*
 * Wizard page shown when the license key does not cover the running program version, asking for a
 * new key. SetMessage substitutes the version number into the message in place of the designer's
 * placeholder. Activation clears the key field and reports Next availability through
 * AllowNextChanged; later key-present changes from the child are relayed as they arrive. After
 * InitializeLicenseTools, Action applies the key through LicenseTools.UseKey, passing a SQL Server
 * flag derived from ConnectionParemeters, and reports Reconnect when UseKey returns Continue.
 */
using ValbeRio.UserControls.LoginForm.OtherTools;
using Brivitro.LicenseHelperLibrary.License;
using System;
using System.Windows.Forms;

namespace ValbeRio.UserControls.LoginForm.PageControls
{
    public partial class LoginEnterKeyVersionNotSupported : UserControl, ILoginControl, IActionLoginControl, IKeyPageControl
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

        public LoginEnterKeyVersionNotSupported()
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

            // Computed after the field is cleared, so it describes the empty field rather than an
            // earlier entry.
            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new Data.EventArgsDef.BoolEventArgs(IsNextButtonAvailable));
        }

        public ActionResult Action()
        {
            var mode = licenseTools.UseKey(this.keyUserControl.KeyValue, this.ConnectionParemeters?.RepositoryType == Data.Commands.Enums.DatabaseType.SQLServer, true, FindForm());

            // Example: Continue becomes Reconnect, while any other mode is wrapped unchanged.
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

        public void SetMessage(int programVersion)
        {
            // The integer uses the default number format, so 12 appears as 12 just before the
            // final period; the whole message is replaced, not edited in place.
            this.keyUserControl.Message = $"Your license key does not support Brivitro {programVersion}.";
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
