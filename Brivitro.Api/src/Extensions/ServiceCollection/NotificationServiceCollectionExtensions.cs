/*
 * Registers the notification feature. It covers the database and link providers, the web and email
 * senders, and the text building, settings and query services. It also adds two hosted background
 * services. The scoped services live for one request scope, while the hosted services run for the
 * lifetime of the host.
 */
using Brivitro.Api.Services.BackgroundServices;
using Brivitro.Application.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.Commands;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Notifications.Services;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.Commands;
using Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.Queries;
using Microsoft.Extensions.DependencyInjection;

namespace Brivitro.Api.Extensions.ServiceCollection;

public static class NotificationServiceCollectionExtensions
{
    public static void AddNotification(this IServiceCollection services)
    {
        services.AddScoped<INotificationsDbProvider, NotifcationsDbProvider>();
        services.AddScoped<INotificationsLinkProvider, NotificationsLinkProvider>();

        // INotificationService resolves to the following-based implementation, so every consumer
        // of the general notification interface gets FollowingNotificationService.
        services.AddScoped<INotificationService, FollowingNotificationService>();
        services.AddScoped<IEmailSender, EmailSender>();
        services.AddScoped<IWebNotificationService, WebNotificationSenderService>();
        services.AddScoped<IEmailNotificationService, EmailNotificationSenderService>();
        services.AddScoped<INotificationTextService, NotificationTextService>();

        services.AddScoped<INotificationsSettingsQueryService, NotificationsSettingsQueryService>();
        services.AddScoped<INotificationsQueryService, NotificationsQueryService>();
        services.AddScoped<INotificationsSettingsReadService, NotificationsSettingsReadService>();
        services.AddScoped<INotificationsSettingsWriteService, NotificationsSettingsWriteService>();
        services.AddScoped<IFollowingAddSubcommentActionEmailSenderService, FollowingAddSubcommentActionEmailSenderService>();
        services.AddScoped<INotificationsCommandService, NotificationsCommandService>();

        // AddHostedService registers these as singleton IHostedService instances, which the host
        // starts in registration order at startup and stops at shutdown. Because they are
        // singletons, they can reach the scoped services above only through a scope they create,
        // not through constructor injection.
        services.AddHostedService<NonApiNotificationsSenderBackgroundService>();
        services.AddHostedService<DeleteOlderNotificationsBackgroundService>();
    }
}
