/*
 * Collects the parameters of an object lineage request: the object's id and type, processor
 * inclusion, column id filters, a flow object and flags. Setters return the same instance so they
 * can be chained. The constructor validates the type string, so an unsupported type fails before
 * any setter can run. Column filters are either stored directly or derived from DataColumnsFlows
 * through ElementFlowIdsExtractor, and GetElementFlowsQuery later reads them together with
 * SkipObjectFlows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;

public class GetObjectDataLineageBaseQuery
{
    public int ObjectId { get; private init; }
    public SharedObjectTypeEnum.ObjectType ObjectType { get; private set; }
    public string ObjectTypeAsString { get; private set; }
    public bool IncludeProcessors { get; private set; }
    public ICollection<int> DirectColumnsIds { get; set; }
    public ICollection<int> FlowColumnsIds { get; set; }
    public bool SkipObjectFlows { get; private set; }
    public bool ExcludeNoneLinkedElements { get; private set; }
    public int? FlowObjectId { get; private set; }
    public string FlowObjectType { get; private set; }

    public GetObjectDataLineageBaseQuery(int objectId, string objectType)
    {
        ObjectId = objectId;
        ObjectId = objectId;
        SetObjectType(objectType);
    }

    public GetObjectDataLineageBaseQuery SetFlowObject(int? flowObjectId, string flowObjectType)
    {
        FlowObjectId = flowObjectId;
        FlowObjectType = flowObjectType;
        return this;
    }

    public GetObjectDataLineageBaseQuery SetContextObjectFlow(ICollection<int> colIds)
    {
        // A null or empty list is stored as null, keeping "not set" apart from a real filter.
        DirectColumnsIds = colIds.IsNullOrEmpty() ? null : colIds;
        return this;
    }

    public GetObjectDataLineageBaseQuery SetProcessorContextObjectFlow(ICollection<int> colIds)
    {
        FlowColumnsIds = colIds.IsNullOrEmpty() ? null : colIds;
        return this;
    }

    public GetObjectDataLineageBaseQuery SetContextObjectFlow(List<DataColumnsFlows> elementFlows,
        FlowDirectionEnum.Direction direction)
    {
        DirectColumnsIds = ElementFlowIdsExtractor.GetContextElements(elementFlows, direction, ObjectId, ObjectTypeAsString);
        FlowColumnsIds =
            ElementFlowIdsExtractor.GetProcessorContextElements(elementFlows, direction, ObjectId, ObjectTypeAsString);
        return this;
    }

    public GetObjectDataLineageBaseQuery SetContextObjectFlow(List<int> filterColumnIds,List<DataColumnsFlows> elementFlows,
        FlowDirectionEnum.Direction direction)
    {
        // The derived lists are intersected with the filter; for example, derived [1,2,3] and
        // filter [2,5] give [2], while an empty filter leaves them unchanged.
        SetContextObjectFlow(elementFlows, direction);
        if (!filterColumnIds.IsNullOrEmpty())
        {
            DirectColumnsIds = DirectColumnsIds.Where(id => filterColumnIds.Contains(id)).ToList();
            FlowColumnsIds = FlowColumnsIds.Where(id => filterColumnIds.Contains(id)).ToList();
        }
        return this;
    }

    public GetObjectDataLineageBaseQuery SetIncludeProcessors(bool? value)
    {
        // Null keeps the previous value, whereas SetExcludeNoneLinkedElements resets to false on
        // null.
        if (value != null)
        {
            IncludeProcessors = value.Value;
        }

        return this;
    }

    public GetObjectDataLineageBaseQuery SetSkipObjectFlows()
    {
        SkipObjectFlows = true;
        return this;
    }

    public GetObjectDataLineageBaseQuery SetExcludeNoneLinkedElements(bool? value)
    {
        ExcludeNoneLinkedElements = value ?? false;
        return this;
    }

    private void SetObjectType(string objectType)
    {
        // An unrecognized string throws ArgumentException; ObjectTypeAsString keeps the caller's
        // string exactly as given.
        var type = SharedObjectTypeEnum.StringToType(objectType);
        if (type == null)
            throw new ArgumentException($"Given object type: {objectType} is not supported");
        ObjectType = type.Value;
        ObjectTypeAsString = objectType;
    }
}
