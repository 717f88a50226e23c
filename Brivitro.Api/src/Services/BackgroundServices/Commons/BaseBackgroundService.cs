/*
 * Delays a subclass's work until the DefaultConnection option has a non-empty connection string.
 * ExecuteAsync only sets up the trigger and then returns. SetDbConnectionListener either starts
 * ExecuteAsyncWhenDbConnected at once or registers an OnChange callback that starts it when a
 * usable value appears. Subclasses set timeInterval in their constructors and usually run their
 * work through LoopAsyncInterval. That loop waits in 10-second steps while IsDbProcessing is true,
 * logs any error from an iteration and keeps going, and sleeps GetValidTimeInterval seconds
 * between runs.
 */
using Brivitro.Api.Configuration;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using System;

namespace Brivitro.Api.Services.BackgroundServices.Commons;

/// <summary>
/// Base class for background services that start their work only once a repository connection string is available.
/// This way, background service will not throw an error before opening the application.
/// </summary>
public abstract class BaseBackgroundService : BackgroundService
{
    /// <summary>
    /// Interval in seconds, set by subclasses. Null, or any value under 60, is treated as 60.
    /// </summary>
    protected int? timeInterval;
    private IOptionsMonitor<DefaultConnection> connectionTrigger;
    private IDisposable? triggerListener;
    private ILogger<BaseBackgroundService> logger;
    protected bool IsDbProcessing => BackgroundProcessing.Instance.IsProcessing();
    private TimeSpan TimeSpanInterval => TimeSpan.FromSeconds(GetValidTimeInterval());

    protected BaseBackgroundService(
        IOptionsMonitor<DefaultConnection> connectionTrigger,
        ILogger<BaseBackgroundService> logger)
    {
        this.connectionTrigger = connectionTrigger;
        this.logger = logger;
    }

    protected override Task ExecuteAsync(CancellationToken stoppingToken)
    {
        return Task.Run(() => { SetDbConnectionListener(stoppingToken); }, stoppingToken);
    }

    protected abstract Task ExecuteAsyncWhenDbConnected(CancellationToken stoppingToken);

    protected int GetValidTimeInterval()
    {
        // For example, null becomes 60, 30 becomes 60, and 300 stays 300.
        return Math.Max(timeInterval ?? 0, 60);
    }

    protected async Task LoopAsyncInterval(CancellationToken stoppingToken, Func<Task> loopAction)
    {
        while (!stoppingToken.IsCancellationRequested)
        {
            if (IsDbProcessing)
            {
                // While the database is busy the action is not run, and the normal interval is not
                // waited.
                await Task.Delay(TimeSpan.FromSeconds(10), stoppingToken);
                continue;
            }

            // Errors from a single iteration are logged here so the loop goes on to the next one.
            try
            {
                await loopAction();
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "An error occurred in the processing of the cyclic code");
            }

            // If stoppingToken is cancelled during this delay, it throws and leaves the loop.
            await Task.Delay(TimeSpanInterval, stoppingToken);
        }
    }

    private void SetDbConnectionListener(CancellationToken stoppingToken)
    {
        // When a connection string already exists, the work starts on its own task and no listener
        // is registered.
        if (!string.IsNullOrEmpty(connectionTrigger.CurrentValue?.ConnectionString))
        {
            Task.Run(async () =>
            {
                try
                {
                    // The returned task is awaited, so this catch also sees failures raised after
                    // the first await.
                    await this.ExecuteAsyncWhenDbConnected(stoppingToken);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex.Message);
                }
            }, stoppingToken);
            return;
        }

        // The registration is stored so the callback can remove itself once the work has started.
        triggerListener = connectionTrigger.OnChange(conn =>
        {
            // Empty values leave the listener in place, waiting for a later change.
            if (string.IsNullOrEmpty(conn.ConnectionString))
            {
                return;
            }

            // Disposing here stops later configuration changes from starting the work a second
            // time.
            triggerListener!.Dispose();
            Task.Run(async () =>
            {
                try
                {
                    await this.ExecuteAsyncWhenDbConnected(stoppingToken);
                }
                catch (Exception ex)
                {
                    logger.LogError(ex.Message);
                }
            }, stoppingToken);
        });
    }
}
