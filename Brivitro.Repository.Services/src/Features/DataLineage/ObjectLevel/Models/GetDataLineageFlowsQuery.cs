/*
 * Carries the inputs of a data lineage flow query: the starting object, an optional flow object,
 * flags for processors and unlinked elements, and two column id lists.
 */
using System.Collections.Generic;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;

public class GetDataLineageFlowsQuery
{
    public string ObjectType { get; init; }
    public int ObjectId { get; init; }
    public int? FlowObjectId { get; init; }
    public string FlowObjectType { get; init; }
    public bool FetchProcessors { get; init; }

    public bool ExcludeNoneLinkedElements { get; init; }

    public ICollection<int> ContextColumnIds { get; init; } = new List<int>();
    public ICollection<int> ProcessorColumnIds { get; init; } = new List<int>();
}
