// Stands in for .NET 5+ APIs that .NET Framework 4.8 lacks: System.Windows.Forms.HighDpiMode and
// Application.SetHighDpiMode, System.Diagnostics.Process.WaitForExitAsync, and the Memory-based
// System.IO.Stream.ReadAsync/WriteAsync overloads.
using System.Buffers;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace System.Windows.Forms
{
    public enum HighDpiMode { DpiUnaware, SystemAware, PerMonitor, PerMonitorV2, DpiUnawareGdiScaled }

    public static class ApplicationHighDpiExtensions
    {
        private static HighDpiMode mode = HighDpiMode.DpiUnaware;

        extension(Application)
        {
            /// <summary>.NET Framework takes the DPI mode from the manifest; the mode is recorded and reported as set
            /// when no window has been created yet, as on .NET 5+.</summary>
            public static bool SetHighDpiMode(HighDpiMode highDpiMode)
            {
                mode = highDpiMode;
                return Application.OpenForms.Count == 0;
            }

            public static HighDpiMode HighDpiMode => mode;
        }
    }
}

namespace System.Diagnostics
{
    public static class ProcessAsyncExtensions
    {
        /// <summary>Completes when the process exits; cancelling the token cancels the wait, not the process.</summary>
        public static Task WaitForExitAsync(this Process process, CancellationToken cancellationToken = default)
        {
            var completion = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            process.EnableRaisingEvents = true;
            EventHandler handler = (s, e) => completion.TrySetResult(true);
            process.Exited += handler;
            if (process.HasExited)
            {
                completion.TrySetResult(true);
            }
            var registration = cancellationToken.Register(() => completion.TrySetCanceled(cancellationToken));
            return completion.Task.ContinueWith(t =>
            {
                registration.Dispose();
                process.Exited -= handler;
                if (t.IsCanceled)
                {
                    throw new TaskCanceledException(t);
                }
                // Exited fires before the redirected output is drained; WaitForExit() waits for it.
                process.WaitForExit();
            }, TaskScheduler.Default);
        }
    }
}

namespace System.IO
{
    public static class StreamMemoryExtensions
    {
        public static async Task<int> ReadAsync(this Stream stream, Memory<byte> buffer, CancellationToken cancellationToken = default)
        {
            if (MemoryMarshal.TryGetArray((ReadOnlyMemory<byte>)buffer, out ArraySegment<byte> segment))
            {
                return await stream.ReadAsync(segment.Array, segment.Offset, segment.Count, cancellationToken).ConfigureAwait(false);
            }
            var rented = ArrayPool<byte>.Shared.Rent(buffer.Length);
            try
            {
                var read = await stream.ReadAsync(rented, 0, buffer.Length, cancellationToken).ConfigureAwait(false);
                rented.AsSpan(0, read).CopyTo(buffer.Span);
                return read;
            }
            finally
            {
                ArrayPool<byte>.Shared.Return(rented);
            }
        }

        public static Task WriteAsync(this Stream stream, ReadOnlyMemory<byte> buffer, CancellationToken cancellationToken = default)
        {
            if (MemoryMarshal.TryGetArray(buffer, out ArraySegment<byte> segment))
            {
                return stream.WriteAsync(segment.Array, segment.Offset, segment.Count, cancellationToken);
            }
            var copy = buffer.ToArray();
            return stream.WriteAsync(copy, 0, copy.Length, cancellationToken);
        }
    }
}
