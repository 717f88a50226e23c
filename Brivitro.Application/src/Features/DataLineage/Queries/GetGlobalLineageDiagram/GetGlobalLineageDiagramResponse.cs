/*
 * Result of the global lineage query. Nodes and Links default to empty arrays, so the handler's
 * early returns give empty, non-null collections and a null RecalculationDateTime.
 */
using Brivitro.Application.Features.DataLineage.Models.GlobalLineage;
using Brivitro.CommonModels.Attributes;

namespace Brivitro.Application.Features.DataLineage.Queries.GetGlobalLineageDiagram;

public class GetGlobalLineageDiagramResponse
{
    [DateTimeUtcAttribute]
    public DateTime? RecalculationDateTime { get; init; }
    public IEnumerable<GlobalDataLineageNodeDTO> Nodes { get; init; } = Array.Empty<GlobalDataLineageNodeDTO>();
    public IEnumerable<GlobalDataLineageLinkDTO> Links { get; init; } = Array.Empty<GlobalDataLineageLinkDTO>();
}
