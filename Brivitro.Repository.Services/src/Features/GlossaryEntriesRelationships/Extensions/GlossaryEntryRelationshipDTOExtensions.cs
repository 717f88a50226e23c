/*
 * Projects relationship entities into DTOs with LINQ Select, creating a new
 * GlossaryTermRelationshipsDTOBuilder for each element. The projections are lazy: DTOs are built
 * only when the result is enumerated, and each enumeration builds fresh objects. A null source
 * throws ArgumentNullException from Select.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Builders;
using Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.DTO;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.Features.GlossaryEntriesRelationships.Extensions;

public static class GlossaryEntryRelationshipDTOExtensions
{
    public static IEnumerable<GlossaryEntryRelationshipDTO> SelectDestinationDTO(this IEnumerable<GlossaryTermRelationships> source)
    {
        // Each element gets its own builder, so the builder's stored result is never shared
        // between items.
        return source.Select(x => new GlossaryTermRelationshipsDTOBuilder().BuildDestination(x));
    }

    public static IEnumerable<GlossaryEntryRelationshipDTO> SelectDiagramDestinationDTO(this IEnumerable<GlossaryTermRelationships> source)
    {
        return source.Select(x => new GlossaryTermRelationshipsDTOBuilder().BuildDiagramDestination(x));
    }

    public static IEnumerable<GlossaryEntryRelationshipDTO> SelectDiagramSourceDTO(this IEnumerable<GlossaryTermRelationships> source)
    {
        return source.Select(x => new GlossaryTermRelationshipsDTOBuilder().BuildDiagramSource(x));
    }

    public static IEnumerable<GlossaryEntryRelationshipDTO> SelectSourceDTO(this IEnumerable<GlossaryTermRelationships> source)
    {
        return source.Select(x => new GlossaryTermRelationshipsDTOBuilder().BuildSource(x));
    }
}
