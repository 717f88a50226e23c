/*
 * A login wizard page that creates or upgrades a server repository by wrapping a
 * RepositoryCreatorControl, and most members pass straight through to it. Action decides between
 * advancing the creator one step and asking the host, through ConnectToCreatedRepository, to
 * connect to the result. The Next button caption follows the creator's mode.
 */
using ValbeRio.Tools.UI;
using ValbeRio.UserControls.LoginForm;
using ValbeRio.UserControls.LoginForm.OtherTools;
using Brivitro.CustomControls.Helpers;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ValbeRio.UserControls.LoginForm
{
    public partial class LoginNewServerControl : UserControl, IActionLoginControl
    {
        #region Initialization

        /// <summary>
        /// Gives the host direct access to the wrapped creator control.
        /// </summary>
        public RepositoryCreator.RepositoryCreatorControl RepositoryControl
        {
            get
            {
                return repositoryCreatorControl;
            }
        }

        public event Action ConnectToCreatedRepository;

        public bool IsPrevButtonVisible { get; set; } = true;
        public bool IsNextButtonVisible { get; set; } = true;
        public bool IsPrevButtonAvailable { get; set; } = true;
        public bool IsNextButtonAvailable { get; set; } = true;
        public LoginNewServerControl()
        {
            InitializeComponent();
        }
        #endregion

        public string NextButtonText
        {
            get
            {
                // UpgradeExisting gives "Upgrade >". Every other mode gives "Create >".
                if (repositoryCreatorControl.Mode == Enums.RepositoryCreatorMode.UpgradeExisting)
                    return "Upgrade >";
                else
                    return "Create >";
            }
        }
        public string PrevButtonText
        {
            get
            {
                return "< Back";
            }
        }

        public event Action<LicenseHelperLibrary.License.LicenseKey> AfterSuccessfulLogin;

        public bool ContinueFocusNavigation { get; set; }

        /// <summary>
        /// Read-only, and taken live from the creator each time it is read.
        /// </summary>
        public bool AllowEnterNextAction { get => repositoryCreatorControl.AllowEnterNextAction; }

        public void InitializeLicenseTools(LicenseTools licenseTools)
        {
            repositoryCreatorControl.InitializeLicenseTools(licenseTools);
        }

        public ActionResult Action()
        {
            // Advances the creator only while it is active, not ready to connect and not upgraded.
            // For example, if IsReadyToConnect becomes true, the next call raises
            // ConnectToCreatedRepository instead.
            if (repositoryCreatorControl.IsActive && !repositoryCreatorControl.IsReadyToConnect && !repositoryCreatorControl.IsUpgraded)
                repositoryCreatorControl.NextClick();
            else
                ConnectToCreatedRepository?.Invoke();

            // Returns a freshly constructed ActionResult whichever branch ran.
            return new ActionResult();
        }

        public LoginTabCommandEnum.LoginTabCommand GetNextCommand()
        {
            // Always CreateServer, whatever the creator's state.
            return LoginTabCommandEnum.LoginTabCommand.CreateServer;
        }

        /// <summary>
        /// Has no effect. Focus(bool) below is the method that moves focus.
        /// </summary>
        public void SetFocus()
        {
        }

        public bool Focus(bool forward)
        {
            return repositoryCreatorControl.Focus(forward);
        }

        public string GetPassword()
        {
            return repositoryCreatorControl.GetPassword();
        }

        public void TabActivated()
        {
            repositoryCreatorControl.TabActivated();
        }
    }
}
