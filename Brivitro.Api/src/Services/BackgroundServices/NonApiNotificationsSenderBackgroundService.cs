/*
 * Sends new non-API notifications on a timer. The interval comes from the Notifications settings
 * and is raised to at least 60 seconds by the base class. One scope and one
 * IWebNotificationService are created when the work starts, and that same instance is used for
 * every iteration until the service stops.
 */
using Brivitro.Api.Services.BackgroundServices.Commons;
using Brivitro.Api.Settings;
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;

namespace Brivitro.Api.Services.BackgroundServices;

public class NonApiNotificationsSenderBackgroundService : BaseBackgroundService
{
    private readonly IServiceProvider servicesProvider;

    public NonApiNotificationsSenderBackgroundService(
        IServiceProvider services,
        IOptionsMonitor<DefaultConnection> connectionTrigger,
        IConfiguration configuration,
        ILogger<BaseBackgroundService> logger) : base(connectionTrigger, logger)
    {
        this.servicesProvider = services;

        NotificationSettings setting = configuration.GetSection("Notifications").Get<NotificationSettings>();
        // A missing Notifications section leaves this null, which the base class turns into 60
        // seconds.
        timeInterval = setting?.CheckNonApiNotificationsIntervalInSeconds;
    }

    protected override async Task ExecuteAsyncWhenDbConnected(CancellationToken stoppingToken)
    {
        using IServiceScope scope = servicesProvider.CreateScope();
        var webNotificationService = scope.ServiceProvider.GetRequiredService<IWebNotificationService>();
        await LoopAsyncInterval(stoppingToken, () => ExecuteLogic(webNotificationService));
    }

    private async Task ExecuteLogic(IWebNotificationService webNotificationService)
    {
        // The service gets the same clamped value that the loop waits between runs.
        int TimeIntervalInSeconds = GetValidTimeInterval();
        await webNotificationService.SendAllNewNonApiNotifications(TimeIntervalInSeconds);
    }
}
