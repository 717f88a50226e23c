/*
 * Extends the login control contract with a parameterless option double-click event.
 */
using System;

namespace ValbeRio.UserControls.LoginForm
{
    internal interface IPageLoginControl : ILoginControl
    {
        event Action OptionDoubleClick;
    }
}
