/*
 * Copies one stream into another in chunks and reports the running total of bytes copied after
 * each chunk.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Web.Installer.Services
{
    internal static class StreamExtensions
    {
        /// <summary>
        /// Neither stream is flushed or closed. A bufferSize of 0 passes the check but gives an
        /// empty buffer, so the first read returns 0 and nothing is copied.
        /// </summary>
        public static async Task CopyToAsync(this Stream source, Stream destination, int bufferSize, IProgress<long> progress = null, CancellationToken cancellationToken = default)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (!source.CanRead)
                throw new ArgumentException("Has to be readable", nameof(source));
            if (destination == null)
                throw new ArgumentNullException(nameof(destination));
            if (!destination.CanWrite)
                throw new ArgumentException("Has to be writable", nameof(destination));
            if (bufferSize < 0)
                throw new ArgumentOutOfRangeException(nameof(bufferSize));

            var buffer = new byte[bufferSize];
            long totalBytesRead = 0;
            int bytesRead;
            while ((bytesRead = await source.ReadAsync(buffer, cancellationToken)) != 0)
            {
                await destination.WriteAsync(buffer.AsMemory(0, bytesRead), cancellationToken);
                totalBytesRead += bytesRead;
                // Reports are cumulative: chunks of 81920 and 1000 bytes report 81920, then 82920.
                progress?.Report(totalBytesRead);
            }
        }
    }
}
