/*
 * Adds a bulk AI-description write to the writable and custom-field contracts. A saveAsDescription
 * flag and the engine DTO accompany the batch.
 */
using Brivitro.Repository.Services.Features.AI.DTO;
using Brivitro.Repository.Services.Features.CustomFields.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;

public interface IEntriesWriteService: IWritableDatabaseObjectService, ICustomFieldsWriteMarkerService
{
    Task PutAiDescriptions(IEnumerable<AIDescriptionObject> objects, bool saveAsDescription, GeneratedByAIEngineDTO generatedByAIEngine);
}
