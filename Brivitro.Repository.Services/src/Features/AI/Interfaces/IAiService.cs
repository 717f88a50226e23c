/*
 * Declares AI engine operations: listing engines and configurations, listing available platforms
 * synchronously, adding an engine (returns an int), updating and deleting engines, generating one
 * object's description with a chosen engine, and storing descriptions from a command.
 */
using Brivitro.LLMs.AIAutodocumentation.Models;
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.AI.Interfaces;

public interface IAiService
{
    Task<List<EngineDTO>> GetEngineConfigurations(CancellationToken ct = default);
    Task<List<EngineDTO>> GetEngines(CancellationToken ct = default);
    IEnumerable<AIPlatformDTO> GetAvailableAIPlatforms();
    Task<int> AddEngine(EngineDTO enigne);
    Task<OutputModel> GenerateAiDescription(int id, SharedObjectTypeEnum.ObjectType objectClass, int engineId, CancellationToken ct);
    Task PutAiDescriptions(PutAiDescriptionCommand command);
    Task UpdateEngine(EngineDTO enigne);
    Task Delete(int id);
}
