/*
 * Hosts a single key-entry child control as a login wizard page where a license or trial key is
 * typed and applied. The child's IsKeyProvidedChanged notification is relayed to the host through
 * AllowNextChanged, so the host can track whether a key is present. InitializeLicenseTools must be
 * called before Action, which hands the typed key to LicenseTools.UseKey together with the owning
 * form and wraps the returned continue mode in an ActionResult.
 */
using DevExpress.Utils.MVVM;
using ValbeRio.UserControls.LoginForm.OtherTools;
using Brivitro.LicenseHelperLibrary.License;
using System;
using System.Windows.Forms;

namespace ValbeRio.UserControls.LoginForm.PageControls
{
    public partial class LoginEnterKey : UserControl, ILoginControl, IActionLoginControl, IKeyPageControl
    {
        /// <summary>
        /// Set only through InitializeLicenseTools; Action dereferences it without a null check.
        /// </summary>
        private LicenseTools licenseTools;

        public event EventHandler AllowNextChanged;
        public event Action<LicenseKey> AfterSuccessfulLogin;
        public bool ContinueFocusNavigation { get; set; }
        public string NextButtonText { get { return "Next >"; } }
        public string PrevButtonText { get { return "< Back"; } }
        public bool IsPrevButtonVisible { get; set; }
        public bool IsPrevButtonAvailable { get; set; }
        public bool IsNextButtonAvailable { get; set; }
        /// <summary>
        /// Next starts visible while Prev stays hidden, because both back-button flags keep their
        /// default of false here.
        /// </summary>
        public bool IsNextButtonVisible { get; set; } = true;
        public string KeyValue { get { return this.keyUserControl.KeyValue; } }
        public ConnectionParemeters ConnectionParemeters { get; set; }
        public LoginEnterKey()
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
        }

        public ActionResult Action()
        {
            // FindForm returns the form that hosts this page, or null when the page is not placed
            // on one.
            var mode = licenseTools.UseKey(this.keyUserControl.KeyValue, true, true, FindForm());
            // Only a Continue result empties the key field; any other mode leaves the typed key in
            // place so it can be corrected and submitted again.
            if (mode == LoginActionContinueModeEnum.LoginActionContinueMode.Continue)
            {
                this.keyUserControl.ClearKey();
            }

            return new ActionResult(mode);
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
