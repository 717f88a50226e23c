/*
 * Checks whether a chosen port can be used, and verifies that a host and port really reach this
 * machine before saving them as both the API and UI endpoint settings. TryConnectAsync raises
 * ProbingStarted, then calls ProbeEndpointAsync in a loop until a probe succeeds or the user picks
 * Abort or Ignore, and raises ProbingEnded in its finally block. Each probe opens the shared
 * MicroTcpListener on the port and sends a request carrying a fresh GUID to the host. The probe
 * succeeds only if a GET request containing that same GUID comes back to the listener.
 */
using static Brivitro.Web.Installer.Tools.Helpers;
using Brivitro.Web.Installer.Exceptions;
using Brivitro.Web.Installer.Interfaces.DataModels;
using Brivitro.Web.Installer.Properties;
using Brivitro.Web.Installer.Services;
using Brivitro.Web.Installer.Tools;
using DevExpress.XtraEditors;
using Microsoft.Web.Administration;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.Web.Installer.Views.ConfigureDomain
{
    using Settings = Brivitro.Web.Installer.Properties.Settings;
    using Helpers = Brivitro.Web.Installer.Tools.Helpers;
    public class ConfigureDomainControlService
    {
        /// <summary>
        /// Raised with Success after the settings are saved, or with Back from Back. Aborting the
        /// retry dialog raises nothing.
        /// </summary>
        public event EventHandler<InstallerTaskResult.StatusCode> Configured;
        public event EventHandler ProbingStarted;
        public event EventHandler ProbingEnded;

        readonly int[] restrictedPorts = { 1, 7, 9, 11, 13, 15, 17, 19, 20, 21, 22, 23, 25, 37, 42, 43, 53, 69, 77, 79, 87, 95, 101, 102, 103, 104, 109, 110, 111, 113, 115, 117, 119, 123, 135, 137, 139, 143, 161, 179, 389, 427, 465, 512, 513, 514, 515, 526, 530, 531, 532, 540, 548, 554, 556, 563, 587, 601, 636, 989, 990, 993, 995, 1719, 1720, 1723, 2049, 3659, 4045, 5060, 5061, 6000, 6566, 6665, 6666, 6667, 6668, 6669, 6697, 10080 };
        /// <summary>
        /// Plain membership test against the fixed list. For example, 8080 is not listed, so it
        /// returns false.
        /// </summary>
        public bool CheckIfPortRestricted(int port) => restrictedPorts.Contains(port);

        public MicroTcpListener MicroTcpListener { get; }
        public ServerManager ServerManager { get; set; }

        public ConfigureDomainControlService(
            MicroTcpListener microTcpListener)
        {
            MicroTcpListener = microTcpListener;
        }

        /// <summary>
        /// Any exception from the ServerSitesManager lookup is logged, and the port is then
        /// reported as not taken.
        /// </summary>
        internal bool CheckIfPortTaken(int port)
        {
            try
            {
                var serverSitesManager = new ServerSitesManager(ServerManager);
                return serverSitesManager.CheckIfPortTaken(port);
            }
            catch (Exception ex)
            {
                LoggerTool.LogException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
            }

            return false;
        }

        internal async Task TryConnectAsync(string host, int port)
        {
            try
            {
                ProbingStarted?.Invoke(this, null);

                // The normalized host is used for probing and in the failure message, but the
                // settings store the host exactly as the user entered it.
                var hostNormalized = Helpers.ConvertSpecialHosts(host);
                var protocol = Helpers.GetProtocolFromPort(port);

                var retry = true;
                // The loop repeats only when the user chooses Retry. Abort ends the loop without
                // saving or raising Configured.
                while (retry)
                {
                    var probeSucceeded = await ProbeEndpointAsync(hostNormalized, port);
                    if (probeSucceeded)
                    {
                        Settings.Default.ApiAppProtocol = protocol;
                        Settings.Default.ApiAppHost = host;
                        Settings.Default.ApiAppPort = port;
                        Settings.Default.UiAppProtocol = protocol;
                        Settings.Default.UiAppHost = host;
                        Settings.Default.UiAppPort = port;
                        Settings.Default.Save();
                        Configured?.Invoke(this, InstallerTaskResult.StatusCode.Success);
                        break;
                    }
                    else
                    {
                        string message = UnreachableEndpointMessage($"{hostNormalized}:{port}");
                        XtraMessageBox.AllowHtmlText = true;
                        var dr = XtraMessageBox.Show(message, "Connection failure", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Warning);
                        retry = dr == System.Windows.Forms.DialogResult.Retry;
                        // With Ignore, the unreachable endpoint is saved and reported as Success,
                        // the same as a successful probe.
                        if (dr == System.Windows.Forms.DialogResult.Ignore)
                        {
                            Settings.Default.ApiAppProtocol = protocol;
                            Settings.Default.ApiAppHost = host;
                            Settings.Default.ApiAppPort = port;
                            Settings.Default.UiAppProtocol = protocol;
                            Settings.Default.UiAppHost = host;
                            Settings.Default.UiAppPort = port;
                            Settings.Default.Save();
                            Configured?.Invoke(this, InstallerTaskResult.StatusCode.Success);
                            break;
                        }
                    }
                }
            }
            finally
            {
                // This runs even when a non-TcpEndpointException escapes the probe, so the caller
                // is always told that probing has ended.
                ProbingEnded?.Invoke(this, null);
            }
        }

        private static string UnreachableEndpointMessage(string endpoint) =>
            $"The {endpoint} endpoint is unreachable." +
            $"<br><br>1) <b>Make sure that endpoint (port) isn't used by other process.</b>" +
            $"<br>2) Check DNS records configuration." +
            $"<br>3) Validate server firewall.";

        private async Task<bool> ProbeEndpointAsync(string host, int port)
        {
            try
            {
                // A unique token per probe means a request that did not come from this probe
                // cannot be mistaken for its answer.
                var randomStr = Guid.NewGuid().ToString();

                MicroTcpListener.Start(port);

                // The wait starts before the probe is sent, so the incoming request cannot arrive
                // before anything is listening for it.
                var microTcpListenerAsync = MicroTcpListener.WaitConditionalUntilRequestAsync(
                    "GET", randomStr, 5000);

                await MicroTcpListener.SendProbeAsync(host, randomStr, port);

                var response = await microTcpListenerAsync;

                MicroTcpListener.Stop();

                // A null response, or a missing method or URL, yields false. The method is
                // uppercased before comparing, so a lowercase "get" also matches.
                return response?.Method?.ToUpper() == "GET" && response?.Url?.Contains(randomStr) == true;
            }
            catch (TcpEndpointException ex)
            {
                // Only TcpEndpointException is turned into a failed probe, which leads to the
                // retry dialog. Other exceptions propagate to TryConnectAsync.
                LoggerTool.LogException(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);

                return false;
            }
        }

        public void Back()
        {
            // Lets the view leave this step without probing or saving anything.
            Configured?.Invoke(this, InstallerTaskResult.StatusCode.Back);
        }
    }
}
