/*
 * Generates AI descriptions for a database object, and for each column of a table or view, and
 * pushes every result to one SignalR connection under "GetAiDescriptions" as soon as it is ready.
 * All requests share one AI client and run at the same time, so results arrive in the order they
 * finish, not in column order. Cancellation comes from a token that
 * AiDescriptionsHubConnectionSessions keeps for each connection. Cancelling it stops the client
 * request, disposes the client, ends the final wait and cancels any further sends.
 */
using Brivitro.Api.Hubs;
using Brivitro.LLMs.AIAutodocumentation.Clients;
using Brivitro.LLMs.AIAutodocumentation.Models;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.AI.Interfaces;
using Brivitro.Shared.Enums;
using Microsoft.AspNetCore.SignalR;

namespace Brivitro.Api.Services;

public class WebAiDescriptionsSenderService : BaseService, IWebAiDescriptionsSenderService
{
    private readonly IAiInputModelsService aiInputModelsService;
    private readonly IHubContext<AiDescriptionsHub> hubContext;
    private readonly AiDescriptionsHubConnectionSessions connectionSessions;

    public WebAiDescriptionsSenderService(
        RepositoryDbContext repositoryContext,
        IAiInputModelsService aiInputModelsService,
        IHubContext<AiDescriptionsHub> hubContext,
        AiDescriptionsHubConnectionSessions connectionSessions) : base(repositoryContext)
    {
        this.aiInputModelsService = aiInputModelsService;
        this.hubContext = hubContext;
        this.connectionSessions = connectionSessions;
    }

    public async Task GenerateAiDescriptions(int id, SharedObjectTypeEnum.ObjectType objectType, int engineId, string connectionId)
    {
        var ct = connectionSessions.GetCancellationToken(connectionId);
        using var aiClient = await aiInputModelsService.GetAIClient(engineId, ct);

        // The callback stops any in-flight request when the connection's token is cancelled,
        // including while the tasks below are still running.
        ct.Register(() =>
        {
            aiClient.CancelRequest();
            aiClient.Dispose();
        });

        var generatingTasks = new List<Task>();
        var parentObject = await aiInputModelsService.GetInputModel(id, objectType, ct);

        // The parent request is started before the columns are queried, so the two overlap.
        Task generatingParentTask = GenerateBaseObjectDescription(parentObject, aiClient, connectionId);
        generatingTasks.Add(generatingParentTask);

        // Object types other than tables and views get only the parent description.
        switch (objectType)
        {
            case SharedObjectTypeEnum.ObjectType.Table:
            case SharedObjectTypeEnum.ObjectType.View:
                List<ColumnInputModel> columns = await aiInputModelsService.GetColumnsModel(id, parentObject.Name, parentObject.ObjectType, ct);

                // Select is lazy. AddRange enumerates it, and that is what starts each column
                // request.
                IEnumerable<Task> generatingTasksForColumns = columns.Select(child => GenerateColumnObjectDescription(child, aiClient, connectionId));
                generatingTasks.AddRange(generatingTasksForColumns);
                break;
            default:
                break;
        }

        // WaitAsync(ct) throws on cancellation without waiting for requests that are still
        // running.
        await Task.WhenAll(generatingTasks).WaitAsync(ct);
    }

    private async Task GenerateColumnObjectDescription(ColumnInputModel column, AIAutodocumentationClient aiClient, string connectionId)
    {
        OutputModel result = await aiClient.GetDescription(column);
        await SendResultToClient(result, connectionId);
    }

    private async Task GenerateBaseObjectDescription(BaseInputModel parentObject, AIAutodocumentationClient aiClient, string connectionId)
    {
        OutputModel result = await aiClient.GetDescription(parentObject);
        await SendResultToClient(result, connectionId);
    }

    private Task SendResultToClient(OutputModel data, string connectionId)
    {
        // The token is looked up again for each send, so a cancelled connection also cancels
        // results that finish late.
        var ct = connectionSessions.GetCancellationToken(connectionId);
        return hubContext.Clients.Client(connectionId).SendAsync("GetAiDescriptions", data, ct);
    }
}
