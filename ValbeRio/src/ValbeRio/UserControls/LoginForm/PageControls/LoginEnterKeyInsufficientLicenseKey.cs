/*
 * Wizard page shown when a key is rejected as insufficient, asking for a valid license key. Each
 * activation clears the key field and at once reports the resulting availability through
 * AllowNextChanged, and later key-present changes from the child update IsNextButtonAvailable
 * before being relayed. Action submits the key through LicenseTools.UseKey and turns a Continue
 * result into Reconnect, so a successful key leads the host to reconnect rather than simply
 * proceed; InitializeLicenseTools has to be called first.
 */
using DevExpress.Utils.MVVM;
using ValbeRio.UserControls.LoginForm.OtherTools;
using Brivitro.LicenseHelperLibrary.License;
using System;
using System.Windows.Forms;

namespace ValbeRio.UserControls.LoginForm.PageControls
{
    public partial class LoginEnterKeyInsufficientLicenseKey : UserControl, ILoginControl, IActionLoginControl, IKeyPageControl
    {
        private LicenseTools licenseTools;

        public event EventHandler AllowNextChanged;
        public event Action<LicenseKey> AfterSuccessfulLogin;
        public bool ContinueFocusNavigation { get; set; }
        public string NextButtonText { get { return "Next >"; } }
        public string PrevButtonText { get { return "< Back"; } }
        public bool IsNextButtonAvailable { get; set; }
        /// <summary>
        /// Unlike the first-run key page, Back is visible and enabled by default here.
        /// </summary>
        public bool IsPrevButtonVisible { get; set; } = true;
        public bool IsNextButtonVisible { get; set; } = true;
        public bool IsPrevButtonAvailable { get; set; } = true;
        public string KeyValue { get { return this.keyUserControl.KeyValue; } }
        public ConnectionParemeters ConnectionParemeters { get; set; }
		
        public LoginEnterKeyInsufficientLicenseKey()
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

            // Read after ClearKey so the reported value reflects the emptied field, not a key left
            // over from a previous visit.
            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new Data.EventArgsDef.BoolEventArgs(IsNextButtonAvailable));
        }

        public ActionResult Action()
        {
            // The second argument is true only when ConnectionParemeters is set and its
            // RepositoryType is SQLServer; a null ConnectionParemeters makes the null-conditional
            // yield null, which compares as false.
            var mode = licenseTools.UseKey(this.keyUserControl.KeyValue, this.ConnectionParemeters?.RepositoryType == Data.Commands.Enums.DatabaseType.SQLServer, true, FindForm());

            // Example: UseKey returns Continue, so the page reports Reconnect; any other mode
            // passes through unchanged.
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
            IsNextButtonAvailable = keyUserControl.IsKeyProvided;
            AllowNextChanged?.Invoke(this, new Data.EventArgsDef.BoolEventArgs(e));
        }

        public bool Focus(bool forward)
        {
            return keyUserControl.Focus(forward);
        }
    }
}
