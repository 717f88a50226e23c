/*
 * Once the database is connected, this deletes notifications older than 90 days. It first waits
 * until the next 01:00 local time and then runs once every 24 hours. Nothing runs if the
 * Notifications settings explicitly set CanRemoveOlderNotifications to false. Each run gets its
 * own DI scope, and runs are put off in 10-second steps while IsDbProcessing is true.
 */
using Brivitro.Api.Services.BackgroundServices.Commons;
using Brivitro.Api.Settings;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.Commands;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Brivitro.Api.Services.BackgroundServices;

public class DeleteOlderNotificationsBackgroundService : BaseBackgroundService
{
    private IConfiguration configuration;
    private IServiceProvider serviceProvider;

    private const string EXECUTION_TIME_STRING = "01:00:00";
    private const int TIME_DAYS = 90;

    public DeleteOlderNotificationsBackgroundService(
        IConfiguration configuration,
        IServiceProvider serviceProvider,
        IOptionsMonitor<DefaultConnection> connectionTrigger,
        ILogger<BaseBackgroundService> logger)

        : base(connectionTrigger, logger)
    {
        this.configuration = configuration;
        this.serviceProvider = serviceProvider;
    }

    protected override async Task ExecuteAsyncWhenDbConnected(CancellationToken stoppingToken)
    {
        NotificationSettings settings = configuration.GetSection("Notifications").Get<NotificationSettings>();
        // A missing section gives null settings, and null == false is false, so cleanup still
        // runs. Only an explicit false turns it off.
        if (settings?.CanRemoveOlderNotifications == false)
        {
            return;
        }

        // TimeOnly subtraction wraps around midnight, so the result is always between zero and 24
        // hours. At 23:00 it gives 2 hours, and at 03:00 it gives 22 hours.
        TimeSpan timeToExecution = TimeOnly.Parse(EXECUTION_TIME_STRING) - TimeOnly.FromDateTime(DateTime.Now);

        await Task.Delay(timeToExecution, stoppingToken);

        await DoWork(stoppingToken);
    }

    private async Task DoWork(CancellationToken stoppingToken)
    {
        while (!stoppingToken.IsCancellationRequested)
        {
            if (IsDbProcessing)
            {
                await Task.Delay(TimeSpan.FromSeconds(10), stoppingToken);
                continue;
            }

            // A new scope per run means the command service and its dependencies are disposed
            // after each cleanup.
            using (IServiceScope scope = serviceProvider.CreateScope())
            {
                INotificationsCommandService commandService = scope.ServiceProvider.GetRequiredService<INotificationsCommandService>();
                await commandService.RemoveNotificationsOlderThan(TIME_DAYS, stoppingToken);
            }

            // The 24-hour wait counts from the end of a run, so the start time can drift later
            // each day by the length of the run.
            await Task.Delay(TimeSpan.FromHours(24), stoppingToken);
        }
    }
}
