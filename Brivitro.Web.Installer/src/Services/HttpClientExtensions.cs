using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Net.NetworkInformation;
using System.Timers;
using Brivitro.Web.Installer.DataModels;

namespace Brivitro.Web.Installer.Services
{
    internal static class HttpClientExtensions
    {
        public static bool InternetConnectionLost { get; set; }
        
        /// <summary>
        /// Send a GET request to the specified URI and download the response body as a stream.
        /// </summary>
        /// <remarks>The returned Task will complete after downloading successfully, but will be in a faulted state if the download fails or cancellationTokenSource is signalled.</remarks>
        /// <param name="requestUri">The URI the request is sent to.</param>
        /// <param name="destination">The stream to which to download the response body. This stream is not closed or
        /// flushed after download completion or failure.</param>
        /// <param name="cancellationTokenSource">Cancellation token source used to cancel the download operation.</param>
        /// <param name="progress">Allows tracking download progress.</param>
        public static async Task DownloadAsync(this HttpClient client, Uri requestUri, Stream destination, CancellationTokenSource cancellationTokenSource,  IProgress<DownloadProgress> progress = null)
        {
            var internetConnectionChecker = new System.Timers.Timer {
                Interval = 10000
            };
            internetConnectionChecker.Elapsed += (s, e) => {
                InternetConnectionLost = !PingInternetConnection();
                if (InternetConnectionLost) {
                    internetConnectionChecker.Stop();
                    cancellationTokenSource.Cancel();
                }
            };
            internetConnectionChecker.Start();
            try {
            // Get the http headers first to examine the content length
            using(var response = await client.GetAsync(requestUri, HttpCompletionOption.ResponseHeadersRead, cancellationTokenSource.Token)) {
                var contentLength = response.Content.Headers.ContentLength;

                using(var download = await response.Content.ReadAsStreamAsync()) {

                    // Ignore progress reporting when no progress reporting was
                    // requested or when no ContentLength was returned from the server
                    if(progress == null || !contentLength.HasValue) {
                        await download.CopyToAsync(destination, 81920, cancellationTokenSource.Token);
                        return;
                    }

                    // Convert absolute progress (bytes downloaded) into relative progress (0% - 100%)
                    var relativeProgress = new Progress<long>(totalBytes => progress.Report(new DownloadProgress(totalBytes, contentLength.Value)));
                    // Use extension method to report progress while downloading
                    await download.CopyToAsync(destination, 81920, relativeProgress, cancellationTokenSource.Token);
                    progress.Report(new DownloadProgress(1, 1));
                }
            }
            } finally {
                internetConnectionChecker.Dispose();
            }
        }
        public static bool PingInternetConnection()
        {
            try
            {
                var ping = new Ping();
                var host = "google.com";
                var buffer = new byte[32];
                var timeout = 1000;
                var pingOptions = new PingOptions();
                var reply = ping.Send(host, timeout, buffer, pingOptions);
                return (reply.Status == IPStatus.Success);
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
