/*
 * Defines a marker interface for tasks that install features, an extension method that shows their
 * failure dialog, and the progress value those tasks report.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Tools;

public interface IInstallFeatureTask
{
}

// .NET Framework has no default interface methods: the interface's method is an extension method of it.
public static class InstallFeatureTaskExtensions
{
    public static void ShowInstallationFailMessage(this IInstallFeatureTask task, Exception ex)
    {
        // HTML rendering is switched on only for this dialog, so the <br> tags become line breaks,
        // and the previous global setting is restored after Show returns.
        bool allowHtmlTextBefore = XtraMessageBox.AllowHtmlText;
        XtraMessageBox.AllowHtmlText = true;
        XtraMessageBox.Show(
            "Could not download the required components."
            + "<br>" + "Download and install them manually to continue."
            + "<br>" + "<br>" + "Details: " + ex.Message,
            "Download failed",
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
        XtraMessageBox.AllowHtmlText = allowHtmlTextBefore;
    }
}

public struct InstallationProgress
{
    public int Percentage { get; set; }
    public string Status { get; set; }
}
