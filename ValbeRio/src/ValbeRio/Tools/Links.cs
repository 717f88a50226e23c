using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace ValbeRio.Tools
{
    /// <summary>
    /// Opens the web and mail links that the screens show.
    /// </summary>
    public static class Links
    {
        /// <summary>
        /// Opens the link with the system's handler; an empty link does nothing. When no handler can open it, the
        /// owner form tells the user which link failed.
        /// </summary>
        public static void OpenLink(string link, IWin32Window owner = null)
        {
            if (string.IsNullOrWhiteSpace(link))
            {
                return;
            }
            try
            {
                Process.Start(new ProcessStartInfo(link) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                MessageBox.Show(owner, $"Unable to open {link}:{Environment.NewLine}{ex.Message}", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
