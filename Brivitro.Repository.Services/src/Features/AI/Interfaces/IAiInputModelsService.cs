/*
 * Declares async builders of AI autodocumentation input: a model for one object by id and type,
 * column models under a named parent, a single column model, and a client for a given engine id.
 */
using Brivitro.LLMs.AIAutodocumentation.Clients;
using Brivitro.LLMs.AIAutodocumentation.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.AI.Interfaces;
public interface IAiInputModelsService
{
    Task<BaseInputModel> GetInputModel(int id, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct);
    Task<List<ColumnInputModel>> GetColumnsModel(int id, string parentName, string parentType, CancellationToken ct);
    Task<ColumnInputModel> GetColumnModel(int id, CancellationToken ct);
    Task<AIAutodocumentationClient> GetAIClient(int engineId, CancellationToken ct);
}
