using System.Drawing;
using DevExpress.XtraEditors;

namespace Brivitro.CustomControls
{
    /// <summary>
    /// Base of the programs' forms: an XtraForm with the look the programs share (a fixed, unscaled font).
    /// </summary>
    public class BaseXtraForm : XtraForm
    {
        public BaseXtraForm()
        {
            Font = new Font("Tahoma", 8.25F);
        }
    }
}
