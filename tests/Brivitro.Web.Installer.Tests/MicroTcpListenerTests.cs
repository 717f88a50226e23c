/*
 * Starts a listener on a free port and waits for a GET of "probe-token" before any client
 * connects. A second client connects first and either stays silent or sends a non-matching
 * message. The test checks that the wait still returns the probe's request and that Stop returns.
 */
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Brivitro.Web.Installer.Services;
using Xunit;

namespace Brivitro.Web.Installer.Tests
{
    /// <summary>The domain probe's listener (ConfigureDomainControlService.ProbeEndpointAsync): Start, conditional wait, Stop.</summary>
    public class MicroTcpListenerTests
    {
        [Theory]
        [InlineData(null)]
        [InlineData("hello\r\n\r\n")]
        public async Task Conditional_wait_gets_the_probe_sent_after_another_client(string first)
        {
            var port = InstallerRun.FreePort();
            var listener = new MicroTcpListener();
            listener.Start(port);
            var wait = listener.WaitConditionalUntilRequestAsync("GET", "probe-token", 5000);

            using (var other = new TcpClient("127.0.0.1", port))
            using (var probe = new TcpClient())
            {
                // With null, the other client only holds its connection open, so the probe arrives
                // while that connection sends nothing.
                if (first != null)
                    other.GetStream().Write(Encoding.ASCII.GetBytes(first), 0, first.Length);
                probe.Connect("127.0.0.1", port);
                var get = "GET /probe-token HTTP/1.1\r\nHost: localhost\r\n\r\n";
                probe.GetStream().Write(Encoding.ASCII.GetBytes(get), 0, get.Length);

                var request = await wait;
                // Stop runs on its own task, so a hanging Stop fails after five seconds instead of
                // blocking the test.
                Assert.True(Task.Run(() => listener.Stop()).Wait(5000), "Stop did not return");

                Assert.Equal("GET", request?.Method);
                Assert.Equal("/probe-token", request.Url);
            }
        }
    }
}
