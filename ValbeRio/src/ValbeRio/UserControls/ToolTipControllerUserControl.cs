using System.ComponentModel;
using DevExpress.Utils;

namespace ValbeRio.UserControls
{
    /// <summary>
    /// The tool tip controller that the client's user controls place in their components container (help icons
    /// with links).
    /// </summary>
    public class ToolTipControllerUserControl : ToolTipController
    {
        public ToolTipControllerUserControl(IContainer container) : base(container)
        {
        }
    }
}
