using DevExpress.XtraEditors;

namespace ValbeRio.UserControls.Base
{
    /// <summary>
    /// Base of the client's user controls (the repository creator step derives from it): a DevExpress user control.
    /// </summary>
    public class BaseUserControl : XtraUserControl
    {
    }
}
