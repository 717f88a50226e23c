/*
 * Describes which column flows to fetch for one object. It is built either from a
 * GetObjectDataLineageBaseQuery or from another query with a new column filter. Each column filter
 * uses a non-empty id list as is; otherwise it is an empty list when SkipObjectFlows is set, and
 * null when it isn't. Both directions are fetched unless AppendDirection narrows them.
 */
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.DataLineage.Models.Queries;

public class GetElementFlowsQuery
{
    public string ObjectType { get; private set; }
    public int ObjectId { get; private set; }
    public bool IncludeProcessors { get; private set; }
    public bool GetInflow { get; private set; } = true;
    public bool GetOutflow { get; private set; } = true;
    public bool DisableSelfReferenced { get; private set; }
    public IEnumerable<int> FilterContextObjectColumnIds { get; private set; }
    public IEnumerable<int> FilterProcessorContextObjectColumnIds { get; private set; }

    public GetElementFlowsQuery(GetObjectDataLineageBaseQuery model)
    {
        ObjectType = model.ObjectTypeAsString;
        ObjectId = model.ObjectId;
        // For example, DirectColumnsIds empty with SkipObjectFlows true gives [], and with
        // SkipObjectFlows false gives null.
        FilterContextObjectColumnIds = model.DirectColumnsIds is { Count: > 0 }
            ? model.DirectColumnsIds
            : model.SkipObjectFlows
                ? []
                : null;

        FilterProcessorContextObjectColumnIds = model.FlowColumnsIds is { Count: > 0 }
            ? model.FlowColumnsIds
            : model.SkipObjectFlows
                ? []
                : null;

        IncludeProcessors = model.IncludeProcessors;
    }

    public GetElementFlowsQuery(GetElementFlowsQuery originalQuery, IEnumerable<int> filterContextColumns)
    {
        ObjectType = originalQuery.ObjectType;
        ObjectId = originalQuery.ObjectId;
        IncludeProcessors = originalQuery.IncludeProcessors;
        // The property initializers also run here, so the derived query fetches both directions
        // whatever the original had.
        DisableSelfReferenced = true;
        FilterContextObjectColumnIds = filterContextColumns;
        FilterProcessorContextObjectColumnIds = originalQuery.FilterProcessorContextObjectColumnIds;//processors only from base query
    }

    public GetElementFlowsQuery AppendDirection(FlowDirectionEnum.Direction direction)
    {
        // IN or OUT turns on exactly that one flag; any other value clears both.
        GetInflow = direction == FlowDirectionEnum.Direction.IN;
        GetOutflow = direction == FlowDirectionEnum.Direction.OUT;
        return this;
    }
}
