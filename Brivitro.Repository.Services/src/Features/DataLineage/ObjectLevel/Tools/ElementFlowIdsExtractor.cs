/*
 * Collects the distinct column ids that a given object owns on the ends of column flows. Each flow
 * has an inflow end and an outflow end, each with an object id and type, a process naming a
 * processor, and a nullable column id. The plain methods match the object as the end's own object.
 * The processor variants match it as the end's processor and also take in every flow where neither
 * end is a processor. The direction argument picks which end is matched and which column id is
 * read. All four share the empty-input rule and the IsProcessor helper.
 */
using System.Collections.Generic;
using System.Linq;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools;

public static class ElementFlowIdsExtractor
{
    /// <summary>
    /// Collects the distinct column ids on the object's own side of each flow. For Outflow the
    /// object is matched as the inflow end, otherwise as the outflow end. Returns null rather than
    /// an empty list when there are no flows.
    /// </summary>
    public static List<int> GetContextElementsByFlowDirection(this IEnumerable<DataColumnsFlows> elementFlows,
        FlowDirectionEnum.Direction direction, int objectId, string objectType)
    {
        // A non-empty input where nothing matches still gives an empty list, so callers get null
        // for no flows and an empty list for no matches.
        if (!elementFlows.Any())
        {
            return null;
        }

        // The query is only built in the branches below and runs once, when ToList is called at
        // the end.
        IEnumerable<int> elementFlowIds;
        if (direction == FlowDirectionEnum.Direction.OUT)
        {
            // Example: flows with inflow ends (object 5, column 10), (object 5, column 10) and
            // (object 6, column 11), searched with object 5, give [10].
            elementFlowIds = elementFlows
                .Where(dcf => dcf.Inflow.ObjectId == objectId
                              && dcf.Inflow.ObjectType == objectType)
                .Select(dcf => dcf.InflowColumnId.Value);
        }
        else
        {
            elementFlowIds = elementFlows
                .Where(dcf => dcf.Outflow.ObjectId == objectId
                              && dcf.Outflow.ObjectType == objectType)
                .Select(dcf => dcf.OutflowColumnId.Value);
        }

        // Distinct keeps the first occurrence of each id, so the list follows flow order.
        return elementFlowIds.Distinct().ToList();
    }

    /// <summary>
    /// Like the method above, but the object is matched as the processor of the flow end. Flows
    /// where neither end is a processor are always added, whatever the object id.
    /// </summary>
    public static List<int> GetProcessorContextElementsByFlowDirection(this IEnumerable<DataColumnsFlows> elementFlows,
        FlowDirectionEnum.Direction direction, int objectId, string objectType)
    {
        // The same empty-input rule as above applies here.
        if (!elementFlows.Any())
        {
            return null;
        }

        IEnumerable<int> elementFlowIds;
        if (direction == FlowDirectionEnum.Direction.OUT)
        {
            // For Outflow, matched flows give their outflow column, while flows without a
            // processor end give their inflow column. Example: a flow whose outflow process has
            // processor 7 with column 20, plus a flow with no processor end and inflow column 30,
            // searched with object 7, give [20, 30].
            elementFlowIds = elementFlows.Where(dcf => dcf.Outflow.Process.ProcessorId == objectId 
                                                && dcf.Outflow.Process.ProcessorType == objectType)
                    .Select(dcf => dcf.OutflowColumnId.Value)
                .Concat(elementFlows.Where(dcf => !dcf.Inflow.IsProcessor() && !dcf.Outflow.IsProcessor())
                    .Select(dcf => dcf.InflowColumnId.Value));
        }
        else
        {
            // This mirrors the Outflow branch with the ends swapped. Matched flows give their
            // inflow column, and flows without a processor end give their outflow column.
            elementFlowIds = elementFlows.Where(dcf => dcf.Inflow.Process.ProcessorId == objectId 
                                                && dcf.Inflow.Process.ProcessorType == objectType)
                .Select(dcf => dcf.InflowColumnId.Value)
                .Concat(elementFlows.Where(dcf => !dcf.Inflow.IsProcessor() && !dcf.Outflow.IsProcessor())
                    .Select(dcf => dcf.OutflowColumnId.Value));
        }

        return elementFlowIds.Distinct().ToList();
    }

    /// <summary>
    /// A null direction gathers ids from both ends; Outflow matches the object on the outflow end
    /// here, the reverse of GetContextElementsByFlowDirection.
    /// </summary>
    public static List<int> GetContextElements(this IEnumerable<DataColumnsFlows> elementFlows,
        FlowDirectionEnum.Direction? direction, int objectId, string objectType)
    {
        if (!elementFlows.Any())
        {
            return null;
        }

        IEnumerable<int> elementFlowIds;
        // Both ends are searched. An object at the outflow end of one flow with column 3 and at
        // the inflow end of another with column 4 gives [3, 4]. If both ends carry column 3,
        // Distinct reduces this to [3].
        if (!direction.HasValue)
        {
            elementFlowIds = elementFlows.Where(dcf => dcf.Outflow.ObjectId == objectId
                                                       && dcf.Outflow.ObjectType == objectType)
                .Select(dcf => dcf.OutflowColumnId.Value)
                .Concat(elementFlows.Where(dcf => dcf.Inflow.ObjectId == objectId 
                                                  && dcf.Inflow.ObjectType == objectType)
                    .Select(dcf => dcf.InflowColumnId.Value));
        }
        else if(direction == FlowDirectionEnum.Direction.OUT)
        {
            // Outflow reads the outflow end here, while GetContextElementsByFlowDirection reads
            // the inflow end for Outflow. Callers must know which of the two methods they call.
            elementFlowIds = elementFlows.Where(dcf => dcf.Outflow.ObjectId == objectId
                                                       && dcf.Outflow.ObjectType == objectType)
                .Select(dcf => dcf.OutflowColumnId.Value);
        }
        else
        {
            // Any non-null direction other than Outflow reaches this branch and reads the inflow
            // end.
            elementFlowIds = elementFlows.Where(dcf => dcf.Inflow.ObjectId == objectId 
                                                       && dcf.Inflow.ObjectType == objectType)
                .Select(dcf => dcf.InflowColumnId.Value);
        }

        return elementFlowIds.Distinct().ToList();
    }

    /// <summary>
    /// The null and column-id guards apply to both the processor match and the non-processor
    /// branch.
    /// </summary>
    public static List<int> GetProcessorContextElements(this IEnumerable<DataColumnsFlows> elementFlows,
        FlowDirectionEnum.Direction? direction, int objectId, string objectType)
    {
        if (!elementFlows.Any())
        {
            return null;
        }

        IEnumerable<int> elementFlowIds;
        if (!direction.HasValue)
        {
            // Inside the parentheses, && binds tighter than ||. A flow is taken either when the
            // process of the end named in that half matches the object, or when neither end is a
            // processor.
            elementFlowIds = elementFlows.Where(dcf => dcf.Outflow is not null 
                                && dcf.Inflow is not null
                                && dcf.OutflowColumnId.HasValue
                                && dcf.InflowColumnId.HasValue
                                && (dcf.Outflow.Process.ProcessorId == objectId
                                && dcf.Outflow.Process.ProcessorType == objectType
                                || !dcf.Inflow.IsProcessor() && !dcf.Outflow.IsProcessor()))
                .Select(dcf => dcf.OutflowColumnId.Value)
                .Concat(elementFlows.Where(dcf => dcf.Outflow is not null 
                                && dcf.Inflow is not null
                                && dcf.OutflowColumnId.HasValue
                                && dcf.InflowColumnId.HasValue
                                && (dcf.Inflow.Process.ProcessorId == objectId 
                                && dcf.Inflow.Process.ProcessorType == objectType
                                || !dcf.Inflow.IsProcessor() && !dcf.Outflow.IsProcessor()))
                    .Select(dcf => dcf.InflowColumnId.Value));
        }
        else if(direction == FlowDirectionEnum.Direction.OUT)
        {
            // With Outflow, only the outflow column id is returned. The same flow filter is used
            // as in the first half of the null-direction case.
            elementFlowIds = elementFlows.Where(dcf => dcf.Outflow is not null 
                                && dcf.Inflow is not null
                                && dcf.OutflowColumnId.HasValue
                                && dcf.InflowColumnId.HasValue
                                && (dcf.Outflow.Process.ProcessorId == objectId && dcf.Outflow.Process.ProcessorType == objectType
                                || !dcf.Inflow.IsProcessor() && !dcf.Outflow.IsProcessor()))
                .Select(dcf => dcf.OutflowColumnId.Value);
        }
        else
        {
            // This is the inflow counterpart of the Outflow branch. It returns inflow column ids,
            // using the same guards.
            elementFlowIds = elementFlows.Where(dcf => dcf.Outflow is not null 
                                && dcf.Inflow is not null
                                && dcf.OutflowColumnId.HasValue
                                && dcf.InflowColumnId.HasValue
                                && (dcf.Inflow.Process.ProcessorId == objectId && dcf.Inflow.Process.ProcessorType == objectType
                                || !dcf.Inflow.IsProcessor() && !dcf.Outflow.IsProcessor()))
                .Select(dcf => dcf.InflowColumnId.Value);
        }

        // A column id reached both through a processor match and through a flow without a
        // processor end appears only once.
        return elementFlowIds.Distinct().ToList();
    }

    /// <summary>
    /// A flow end counts as a processor when its process points back at the same object id and
    /// type.
    /// </summary>
    private static bool IsProcessor(this DataFlows dataFlow)
    {
        // Example: an end with object id 4 whose process names processor 4 of the same type counts
        // as a processor. If its process names processor 9, it does not.
        return dataFlow.Process.ProcessorId == dataFlow.ObjectId && dataFlow.Process.ProcessorType == dataFlow.ObjectType;
    }
}
