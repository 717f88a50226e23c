/*
 * Downloads a file by trying a list of absolute URLs in order until one succeeds, writing it to a
 * new temporary file whose path is returned. Progress reported by
 * HttpClientExtensions.DownloadAsync is raised again through ProgressChanged, and UrlChanged fires
 * before each attempt.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Web.Installer.DataModels;
using Brivitro.Web.Installer.Exceptions;
using Brivitro.Web.Installer.Tools;

namespace Brivitro.Web.Installer.Services
{
    internal class DownloadService
    {
        public IList<Uri> Urls { get; private set; }
        
        public event EventHandler<DownloadProgress> ProgressChanged;
        public event EventHandler<Uri> UrlChanged;

        public DownloadService()
        {
            Urls = new List<Uri>();
        }

        public void AddUrl(string url)
        {
            // The Uri constructor throws UriFormatException for strings that aren't absolute URIs,
            // so bad entries fail here rather than during download.
            Urls.Add(new Uri(url));
        }
        
        public void AddUrls(IEnumerable<string> urls)
        {
            foreach(var url in urls) {
                AddUrl(url);
            }
        }
        
        /// <summary>
        /// A failed URL is logged and the next one is tried, but a cancellation caused by the
        /// lost-connection check ends the whole download at once. With an empty list the preset
        /// "URL wasn't specified" exception is thrown; otherwise the exception from the last URL
        /// is.
        /// </summary>
        public async Task<string> DownloadAsync()
        {
            // Resets the shared static flag so a loss recorded during an earlier download doesn't
            // make this download's cancellations look like a lost connection.
            HttpClientExtensions.InternetConnectionLost = false;
            string tempFile = Path.GetTempFileName();
            var progress = new Progress<DownloadProgress>();
            progress.ProgressChanged += OnDownloadProgressChanged;
            Exception exception = new Exception("The download URL wasn't specified.");
            using(var client = new HttpClient()) {
                foreach (var currentUrl in Urls) {
                    try
                    {
                        exception = null;
                        UrlChanged?.Invoke(this, currentUrl);
                        // FileMode.Create truncates the temp file on each attempt, so bytes from a
                        // failed URL don't stay in front of the next download.
                        using (var file = new FileStream(tempFile, FileMode.Create, FileAccess.Write, FileShare.None))
                            await client.DownloadAsync(currentUrl, file, new CancellationTokenSource(), progress);
                        return tempFile;
                    } catch(OperationCanceledException) when (HttpClientExtensions.InternetConnectionLost) {
                        throw new Exception("The Internet connection was lost during downloading.");
                    } catch (Exception e) {
                        LoggerTool.LogException(e, MethodBase.GetCurrentMethod().Name);
                        exception = e;
                    }
                }
                throw exception;
            }
        }

        private void OnDownloadProgressChanged(object sender, DownloadProgress e)
        {
            ProgressChanged?.Invoke(this, e);
        }
    }
}
