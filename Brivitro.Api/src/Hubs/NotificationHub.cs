/*
 * A SignalR hub for notifications. The three read methods send their data only to the calling
 * connection, under the client method names GetCount, GetAll and GetNotShown. The two Set methods
 * only update state and send nothing back. No hub method passes a user id to the provider or the
 * command service.
 */
using Brivitro.Repository.Services.Features.Notifications.DTO;
using Brivitro.Repository.Services.Features.Notifications.Interfaces;
using Brivitro.Repository.Services.Features.Notifications.Interfaces.Commands;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.SignalR;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Api.Hubs;

public class NotificationHub : BaseHub
{
    private readonly INotificationsDbProvider notificationsDbProvider;
    private readonly INotificationsCommandService notificationsCommandService;

    public NotificationHub(INotificationsDbProvider notificationsDbProvider,
        IAuthenticationService authenticationService,
        INotificationsCommandService notificationsCommandService) : base(authenticationService)
    {
        this.notificationsDbProvider = notificationsDbProvider;
        this.notificationsCommandService = notificationsCommandService;
    }

    public async Task GetNotificationsCount()
    {
        var notifications = await notificationsDbProvider.GetNotificationsCount();
        await Clients.Caller.SendAsync("GetCount", notifications);
    }

    public async Task GetAllNotifications(int count, int offset)
    {
        // count and offset are passed through unchecked as paging arguments.
        var notifications = await notificationsDbProvider.GetAllNotificationsForUser(count, offset);
        await Clients.Caller.SendAsync("GetAll", notifications);
    }

    public async Task GetNotShownNotifications(int count, int offset)
    {
        // Same paging as GetAllNotifications, but limited to notifications not yet marked as
        // shown.
        IEnumerable<NotificationDTO> notifications = await notificationsDbProvider.GetNotShownNotificationsForUser(count, offset);
        await Clients.Caller.SendAsync("GetNotShown", notifications);
    }

    public async Task SetNotificationAsShown(int id)
    {
        // No updated count is pushed afterwards, so a client has to call GetNotificationsCount
        // again to see the change.
        await notificationsCommandService.SetNotificationAsShown(id);
    }

    public async Task SetAllNotificationsAsShown()
    {
        await notificationsCommandService.SetAllNotificationsAsShown();
    }
}
