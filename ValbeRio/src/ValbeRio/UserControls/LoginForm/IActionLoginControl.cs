/*
 * Extends the login control contract with an Action method returning ActionResult, focus setting,
 * and an event carrying a LicenseKey.
 */
using System;
using Brivitro.LicenseHelperLibrary.License;

namespace ValbeRio.UserControls.LoginForm
{
    internal interface IActionLoginControl : ILoginControl
    {
        ActionResult Action();

        void SetFocus();

        event Action<LicenseKey> AfterSuccessfulLogin;
    }
}
