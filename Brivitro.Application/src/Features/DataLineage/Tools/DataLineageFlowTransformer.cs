/*
 * Builds source-to-target object pairs inside one database from data-flow records, in either
 * direction. Each starting flow is expanded by DataLineageFlowIterator into the chain of flows
 * reachable from it. Those flows are split by whether their endpoint lies in the given database,
 * and each is reduced to one object ID and type. The anchor object is paired with every other
 * distinct object, and each side is tagged with the database as context.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Tools;

public static class DataLineageFlowTransformer
{
    /// <summary>
    /// Type string for database objects, so the data-source ID is tagged as a database in every
    /// linked object both methods produce.
    /// </summary>
    private static readonly string databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);

    public static IList<DataLineageLinkedObjects> GetInternalLeftToRight(int dataSourceId,
        IList<DataLineageContextDataFlow> firstInflows, IList<DataLineageContextDataFlow> flows)
    {
        // Null or empty start flows give a new empty list, and the iterator is never called.
        if (firstInflows.IsNullOrEmpty())
            return new List<DataLineageLinkedObjects>();
        var dataSourceObject = new ObjectIdWithType(dataSourceId, databaseType);
        return firstInflows.SelectMany(firstInflow =>
            {
                var flowsInBetween = DataLineageFlowIterator.IterateLeftToRightFlowsAndFindLastFlows(flows, firstInflow);
                // A flow counts as internal when its outflow object belongs to the requested
                // database; every other flow in the chain is external.
                var internalFlows = flowsInBetween.Where(flow => flow.OutflowObjectDatabaseId == dataSourceId); 
                var externalFlows = flowsInBetween.Except(internalFlows);
                var fromObj = new ObjectIdWithType(firstInflow.OutflowObjectId, firstInflow.OutflowObjectType);
                var from = new DataLineageLinkedObject(fromObj, dataSourceObject);
                // Internal flows contribute their outflow object and external flows their inflow
                // object; after Distinct, the anchor itself is dropped so nothing is linked to
                // itself.
                var toObjs = internalFlows
                    .Select(flow => new ObjectIdWithType(flow.OutflowObjectId, flow.OutflowObjectType))
                    .Concat(externalFlows.Select(flow =>new ObjectIdWithType(flow.InflowObjectId, flow.InflowObjectType)))
                    .Distinct()
                    .Where(toObj => !toObj.Equals(fromObj))
                    .Select(toObj => new DataLineageLinkedObject(toObj, dataSourceObject))
                    .Select(to => new DataLineageLinkedObjects(from, to));
                return toObjs;
            })
            .ToList();
    }

    public static IList<DataLineageLinkedObjects> GetInternalRightToLeft(int dataSourceId,
        IList<DataLineageContextDataFlow> lastOutflows, IList<DataLineageContextDataFlow> flows)
    {
        if (lastOutflows.IsNullOrEmpty())
            return new List<DataLineageLinkedObjects>();
        var dataSourceObject = new ObjectIdWithType(dataSourceId, databaseType);
        return lastOutflows.SelectMany(lastOutflow =>
            {
                var flowsInBetween = DataLineageFlowIterator.IterateRightToLeftFlowsAndFindFirstFlows(flows, lastOutflow);
                // Mirrors the left-to-right split, but tests the inflow object's database, because
                // the chain is walked backward from the last outflow.
                var internalFlows = flowsInBetween.Where(flow => flow.InflowObjectDatabaseId == dataSourceId);
                var externalFlows = flowsInBetween.Except(internalFlows);
                var toObj = new ObjectIdWithType(lastOutflow.InflowObjectId, lastOutflow.InflowObjectType);
                var to = new DataLineageLinkedObject(toObj, dataSourceObject);
                // Yields one link per distinct source object, all pointing to the same target;
                // ToList runs the deferred query once for every last outflow.
                var fromObjs = internalFlows
                    .Select(flow => new ObjectIdWithType(flow.InflowObjectId, flow.InflowObjectType))
                    .Concat(externalFlows.Select(flow =>new ObjectIdWithType(flow.OutflowObjectId, flow.OutflowObjectType)))
                    .Distinct()
                    .Where(fromObj => !fromObj.Equals(toObj))
                    .Select(fromObj => new DataLineageLinkedObject(fromObj, dataSourceObject))
                    .Select(from => new DataLineageLinkedObjects(from, to));
                return fromObjs;
            }).ToList();
    }
}
