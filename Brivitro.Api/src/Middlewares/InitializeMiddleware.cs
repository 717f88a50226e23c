/*
 * Holds back the startup initializers until a repository connection string is set. Then one
 * request at a time takes a process-wide semaphore and runs each initializer that ShouldInitialize
 * accepts. The pass records either success or the time of the next try. Because the flags are
 * static, all instances share them, so a successful pass is not repeated in this process.
 */
using Brivitro.Api.Initializers;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Brivitro.Api.Middlewares;

/// <summary>
/// Runs the startup initializers (IInitializer, in registration order) once the repository connection is set,
/// before the request that first finds it set goes on. A pass that fails is retried on a request a minute later;
/// the request itself goes on either way.
/// </summary>
public class InitializeMiddleware : IMiddleware
{
    /// <summary>
    /// Other requests wait here, then skip because the flags have changed.
    /// </summary>
    private static readonly SemaphoreSlim gate = new SemaphoreSlim(1, 1);
    private static readonly TimeSpan retryDelay = TimeSpan.FromMinutes(1);
    /// <summary>
    /// It is read outside the lock, hence the Volatile access.
    /// </summary>
    private static bool done;
    /// <summary>
    /// MinValue lets the first eligible request try at once.
    /// </summary>
    private static DateTime nextAttemptUtc = DateTime.MinValue;

    private readonly IOptionsSnapshot<DefaultConnection> connection;
    private readonly ILogger<InitializeMiddleware> logger;

    public InitializeMiddleware(
        IOptionsSnapshot<DefaultConnection> connection,
        ILogger<InitializeMiddleware> logger)
    {
        this.connection = connection;
        this.logger = logger;
    }

    public async Task InvokeAsync(HttpContext context, RequestDelegate next)
    {
        // The cheap checks come first, so the usual request never touches the semaphore.
        if (!Volatile.Read(ref done) && DateTime.UtcNow >= nextAttemptUtc && IsConnectionSet())
        {
            // An aborted request throws here before the try, so nothing is released for a wait
            // that was never granted.
            await gate.WaitAsync(context.RequestAborted);
            try
            {
                // This is checked again because another request may have finished a pass while
                // this one waited.
                if (!done && DateTime.UtcNow >= nextAttemptUtc)
                {
                    // Resolved only here, so a request that runs no initializers does not build them.
                    bool succeeded = await RunInitializers(context.RequestServices.GetServices<IInitializer>(), context.RequestAborted);
                    Volatile.Write(ref done, succeeded);
                    // A failure sets the next try to now plus one minute, and requests in that
                    // minute pass straight through.
                    nextAttemptUtc = succeeded ? DateTime.MaxValue : DateTime.UtcNow + retryDelay;
                }
            }
            finally
            {
                gate.Release();
            }
        }

        await next(context);
    }

    private bool IsConnectionSet()
    {
        try
        {
            return !string.IsNullOrEmpty(connection.Value?.ConnectionString);
        }
        catch (Exception ex)
        {
            logger.LogError(ex, "The repository connection string can't be read.");
            return false;
        }
    }

    /// <summary>
    /// One failing initializer doesn't stop the others; the pass succeeds only when none fails.
    /// </summary>
    private async Task<bool> RunInitializers(IEnumerable<IInitializer> initializers, CancellationToken ct)
    {
        bool succeeded = true;
        foreach (IInitializer initializer in initializers)
        {
            try
            {
                if (!await initializer.ShouldInitialize(ct))
                {
                    continue;
                }

                var result = await initializer.Initialize(ct);
                if (result.IsFailure)
                {
                    succeeded = false;
                    logger.LogError("Initialization failed: {Initializer}: {Errors}", initializer.Description,
                        string.Join("; ", result.Errors.Select(e => e.ToString())));
                }
                else
                {
                    logger.LogInformation("Initialized: {Initializer}", initializer.Description);
                }
            }
            catch (OperationCanceledException)
            {
                // Cancellation isn't counted as a failure. The finally releases the semaphore and
                // leaves done and nextAttemptUtc unchanged, so the next request retries at once.
                throw;
            }
            catch (Exception ex)
            {
                succeeded = false;
                logger.LogError(ex, "Initialization failed: {Initializer}", initializer.Description);
            }
        }

        return succeeded;
    }
}
