/*
 * Pages through the glossary terms linked to one element. A mapping query narrowed by element id
 * and element type is ordered, projected to the term fields a DTO needs, and cut to the requested
 * page in the database. The loaded rows are then turned into DTOs in memory. The base query comes
 * from the mapping query service passed to the base class, so any filtering it applies also holds
 * here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.GlossaryEntries;
using Brivitro.Repository.Services.Features.GlossaryEntries.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntries.DTO;
using Brivitro.Repository.Services.Features.GlossaryEntries.Interfaces;
using Brivitro.Persistence.Common.Models;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Parameters;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Extensions;
using Brivitro.Repository.Services.Features.GlossaryEntryMappings.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services.Links;

public class LinkedElementsToGlossaryEntriesService : BaseGlossaryEntriesService,
                                                      ILinkedElementsToGlossaryEntriesService
{
    public LinkedElementsToGlossaryEntriesService(
        IGlossaryMappingsQueryService glossaryMappingsQueryService,
        RepositoryDbContext repositoryContext) : base(repositoryContext, glossaryMappingsQueryService)
    {
    }

    /// <summary>
    /// linkedObjectClass must equal the mapping's ElementType, so the same elementId under another
    /// type returns nothing; an element with no links yields an empty collection.
    /// </summary>
    public async Task<CollectionDTO<GlossaryEntryDTO>> GetObjectsAsync(
        int elementId,
        OffsetLimitFilterParameters<GlossaryEntryFiltersEnum.GlossaryEntryFilters>
            parameters,
        string linkedObjectClass,
        CancellationToken ct = default)
    {
        // Ordering comes before LimitAndOffset so each page is cut from a fixed sequence;
        // projecting into a new GlossaryTerms makes the query read only the five listed values,
        // four of them through the Term navigation.
        IEnumerable<GlossaryEntryDTO> glossaryEntriesListDTO = (await (await glossaryMappingsQueryService
                .GetBaseGlossaryMappingsQuery(mapping =>
                    mapping.ElementId == elementId && mapping.ElementType.Equals(linkedObjectClass), ct)
            ).OrderByTypes(true)
            .Select(mapping => new GlossaryTerms
            {
                TermId = mapping.TermId,
                DatabaseId = mapping.Term.DatabaseId,
                TypeId = mapping.Term.TypeId,
                Type = mapping.Term.Type,
                Title = mapping.Term.Title
            })
            .LimitAndOffset(parameters)
            .ToListAsync(ct)).Select((GlossaryTerms term) =>
        {
            // Runs after ToListAsync, so building DTOs happens in memory over at most one page of
            // rows.
            return new GlossaryEntryDTOBuilder()
                .SetBaseData(term)
                .Build();
        });

        return new CollectionDTO<GlossaryEntryDTO>(glossaryEntriesListDTO);
    }
}
