using Brivitro.Web.Installer.Base;
using System.Drawing;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.Splash;

/// <summary>The first page: the product name and version while the installer starts.</summary>
public class SplashControl : InstallerStepControl
{
    public SplashControl()
    {
        Title = "Brivitro Portal";
        var label = AddText($"Installer of Brivitro Portal {Properties.Settings.Default.WebPortalVersion}{System.Environment.NewLine}Loading...");
        label.Font = new Font(Font.FontFamily, 11f);
        label.Height = 60;
    }
}
