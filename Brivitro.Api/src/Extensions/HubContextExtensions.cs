/*
 * Sends a SignalR message to the group named after a user id, which is the group that
 * BaseHub.Authorize adds a connection to.
 */
using Brivitro.Api.Hubs;
using Microsoft.AspNetCore.SignalR;
using System.Threading.Tasks;

namespace Brivitro.Api.Extensions;

public static class HubContextExtensions
{
    public static Task SendToUserAsync<T>(this IHubContext<T> hubContext, int userId, 
        string method, object arg) where T : BaseHub
    {
        // A zero user id or an empty method name sends nothing and returns an already completed
        // task.
        if(userId==0 || string.IsNullOrEmpty(method))
        {
            return Task.CompletedTask;
        }
        return hubContext.Clients.Group(userId.ToString()).SendAsync(method, arg);
    }
}
