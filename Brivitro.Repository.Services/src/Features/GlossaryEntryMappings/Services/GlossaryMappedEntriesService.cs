/*
 * Attaches glossary entries to a list of DTOs, matching mappings either on object id or on element
 * id. Each public method builds an id list and a match filter and hands them to
 * JoinGlossaryEntries. That method awaits one mapping query for the whole list. It then gives each
 * item the entries whose mapping matches its Id, converted to DTOs that carry base data only.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntries.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.GlossaryEntryMappings.Services;

public class GlossaryMappedEntriesService
{
    private readonly IGlossaryMappingsQueryService glossaryMappingsQueryService;
    public GlossaryMappedEntriesService(IGlossaryMappingsQueryService glossaryMappingsQueryService)
    {
        this.glossaryMappingsQueryService = glossaryMappingsQueryService;
    }

    public Task JoinGlossaryEntriesToObjects<T>(IList<T> objects, SharedObjectTypeEnum.ObjectType objectType, CancellationToken ct = default) where T : IGlossaryMappingEntityDTO
    {
        // objectIds is a lazy projection, so the ids are read from objects only when the query
        // service enumerates it.
        IEnumerable<int> objectIds = objects.Select(x => x.Id);

        return JoinGlossaryEntries(
            objects: objects,
            glossaryMappingsFilter: (mapping, id) => mapping.ObjectId == id,
            mappingsProvider: () => glossaryMappingsQueryService.GetObjectGlossaryMappingsAsync(objectIds,
                SharedObjectTypeEnum.TypeToString(objectType), ct));
    }
    public Task JoinGlossaryEntriesToElements<T>(IList<T> elements, SharedObjectTypeEnum.ObjectType processedObjectType, CancellationToken ct = default) where T : IGlossaryMappingEntityDTO
    {
        IEnumerable<int> elementIds = elements.Select(x => x.Id);

        return JoinGlossaryEntries(
            objects: elements,
            glossaryMappingsFilter: (mapping, id) => mapping.ElementId == id,
            mappingsProvider: () => glossaryMappingsQueryService.GetElementGlossaryMappingsAsync(elementIds,
                SharedObjectTypeEnum.TypeToString(processedObjectType), ct));
    }

    /// <summary>
    /// All mappings come back in one call; matching to each item happens in memory, so each item
    /// scans the full mapping set.
    /// </summary>
    private async Task JoinGlossaryEntries<T>(IList<T> objects,
        Func<GlossaryMappings, int, bool> glossaryMappingsFilter,
        Func<Task<IEnumerable<GlossaryMappings>>> mappingsProvider)
        where T : IGlossaryMappingEntityDTO
    {
        IEnumerable<GlossaryMappings> glossaryMappings = await mappingsProvider();

        foreach (T databaseObject in objects)
        {
            // The assigned sequence is not materialized: each enumeration of GlossaryEntries
            // filters the mappings again and builds fresh DTOs.
            databaseObject.GlossaryEntries = glossaryMappings.Where(termMapping =>
                    glossaryMappingsFilter(termMapping, databaseObject.Id))
                .Select(termMapping => new GlossaryEntryDTOBuilder().SetBaseData(termMapping.Term).Build());
        }
    }
}
