/*
 * A SignalR hub that starts AI description generation for an object and lets the client cancel it.
 * The connection id is added to the shared AiDescriptionsHubConnectionSessions on connect. It is
 * cancelled there on disconnect or when CancelRequests is called. The same id is passed to the
 * sender service when generation starts.
 */
using Brivitro.Api.Services;
using Brivitro.Repository.Services.Features.AI.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.Authentication;
using System;
using System.Threading.Tasks;

namespace Brivitro.Api.Hubs;

public class AiDescriptionsHub : BaseHub
{
    private readonly IWebAiDescriptionsSenderService webAiDescriptionsSenderService;
    private readonly AiDescriptionsHubConnectionSessions senderSessions;
    public AiDescriptionsHub(
        IWebAiDescriptionsSenderService webAiDescriptionsSenderService, 
        AiDescriptionsHubConnectionSessions senderSessions,
        IAuthenticationService authenticationService
        ) : base(authenticationService)
    {
        this.webAiDescriptionsSenderService = webAiDescriptionsSenderService;
        this.senderSessions = senderSessions;
    }

    public Task GetAllAiDescriptions(int id, string objectType, int engineId)
    {
        // An unrecognised object type string turns the call into a silent no-op, and the client
        // receives no error.
        SharedObjectTypeEnum.ObjectType? objectTypeEnum = SharedObjectTypeEnum.StringToType(objectType);
        if(!objectTypeEnum.HasValue)
        {
            return Task.CompletedTask;
        }
        return webAiDescriptionsSenderService.GenerateAiDescriptions(id, objectTypeEnum.Value, engineId, Context.ConnectionId);
    }

    public Task CancelRequests()
    {
        senderSessions.Cancel(Context.ConnectionId);
        return Task.CompletedTask;
    }

    public override async Task OnConnectedAsync()
    {
        senderSessions.Add(Context.ConnectionId);
        await base.OnConnectedAsync();
    }

    public override async Task OnDisconnectedAsync(Exception? exception)
    {
        // Disconnecting cancels the connection's session in the same way as CancelRequests, and
        // Context is read with ?. here.
        senderSessions.Cancel(Context?.ConnectionId);
        await base.OnDisconnectedAsync(exception);
    }
}
