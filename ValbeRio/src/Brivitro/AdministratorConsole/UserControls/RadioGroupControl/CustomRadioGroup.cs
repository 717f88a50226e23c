/*
 * Declares the handler signature for custom drawing events, which receive the sender and a
 * CustomSpacingDrawEventArgs carrying the drawing data.
 */
using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Registrator;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Text;

namespace Brivitro.AdministratorConsole.UserControls.RadioGroupControl
{
    public delegate void CustomDrawEventHandler(object sender, CustomSpacingDrawEventArgs e);
}
