/*
 * Extends the login control contract with a read-only key string and settable connection
 * parameters.
 */
using Brivitro.LicenseHelperLibrary.License;

namespace ValbeRio.UserControls.LoginForm
{
    internal interface IKeyPageControl : ILoginControl
    {
        string KeyValue { get; }

        ConnectionParemeters ConnectionParemeters { get; set; }
    }
}
