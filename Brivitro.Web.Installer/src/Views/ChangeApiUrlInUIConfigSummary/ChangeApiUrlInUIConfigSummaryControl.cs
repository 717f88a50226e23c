/*
 * Final page shown after the API address in the UI config changes. It displays the new address,
 * and Finish raises the service's Closed event for whoever owns the page.
 */
using Brivitro.Web.Installer.Services;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.ChangeApiUrlInUIConfigSummary
{
    public partial class ChangeApiUrlInUIConfigSummaryControl : DevExpress.XtraEditors.XtraUserControl
    {
        public ChangeApiUrlInUIConfigSummaryControlService ViewService { get; }

        public ChangeApiUrlInUIConfigSummaryControl(ChangeApiUrlInUIConfigSummaryControlService viewService)
        {
            InitializeComponent();
            ViewService = viewService;
        }

        /// <summary>
        /// Reads apiUrl from the UI config at call time, so call it after the config is written;
        /// until then the designer's text, which has no address, stays.
        /// </summary>
        public void RefreshLabel()
        {
            labelControl2.Text = $"The API address used by Brivitro Portal has been successfully " +
                $"changed to {ConfigFilesManager.GetUiConfig()["apiUrl"]}.";
        }

        private void OnCloseButtonClick(object sender, EventArgs e)
        {
            ViewService.Close();
        }

        private void onHyperlinkClick(object sender, DevExpress.Utils.HyperlinkClickEventArgs e)
        {
            // using https://stackoverflow.com/a/29576379 because Process.Start(e.Link) crashes during installation at least on .NET Core 3.1, and probably on .NET 6
            Process.Start(new ProcessStartInfo(e.Link) { UseShellExecute = true });
        }
    }

    public class ChangeApiUrlInUIConfigSummaryControlService
    {
        public event EventHandler Closed;

        public void Close()
        {
            // Handlers receive null instead of EventArgs.Empty, so they must not use the argument.
            Closed?.Invoke(this, null);
        }
    }
}
