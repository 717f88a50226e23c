/*
 * Turns column-level flow rows into port links for one lineage query. For each row, Map picks one
 * of three paths: a single standard link, to/from-processor links when either end's processor is
 * the queried object, or through-processor links filtered by which end object is the queried
 * object and by an optional column id set. Every link is built with SetBaseProperties first, then
 * one link-specific setter. Map then merges links that share node and port endpoints, so each
 * endpoint quadruple survives once.
 */
using Brivitro.Application.Features.DataLineage.Builders;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.Mappers;

public static class PortLinkMapper
{
    public static List<DataLineagePortLink> Map(List<DataColumnsFlows> elementFlows,
        GetObjectDataLineageBaseQuery query,
        bool getInflow = true,
        bool getOutflow = true)
    {
        // When processors are excluded, every row takes the standard path, whatever its ends hold.
        var portLinks = elementFlows
            .SelectMany(dcf =>
            {
                //processor standard pass, ex. from OracleColumn to MSSQLColumn
                if (!query.IncludeProcessors || !CheckIsProcessorLink(dcf))
                {
                    return GetStandardPortLinks(dcf);
                }
            
                // processor wants to get details about this processor's inflow/outflow
                if (CheckIsProcessorContext(dcf, query.ObjectTypeAsString, query.ObjectId))
                {
                    return GetProcessorContextPortLinks( dcf, getInflow, getOutflow);
                }
                //standard pass through element, ex. from OracleColumn to ProcessorColumn and
                //from ProcessorColumn to SQLServerColumn. In one of the tables there will be a link to outflow column Id.
                return GetThroughProcessorPortLinks(dcf, query.ObjectTypeAsString, query.ObjectId, getInflow, getOutflow, query.FlowColumnsIds);
            })
            .GroupBy(link => new { link.NodeIdFrom, link.NodeIdTo, link.PortIdFrom, link.PortIdTo })
            .Select(group =>
            {
                // The first link of each group is kept and changed in place. For example, two
                // links with equal endpoints, one manual with FlowIds [1,2] and one not manual
                // with [2,3], merge into one manual link with FlowIds [1,2,3].
                var first = group.First();
                first.IsManual = group.Any(link => link.IsManual);
                first.FlowIds = group.SelectMany(link => link.FlowIds).Distinct().ToList();
                return first;
            })
            .Distinct();

        return portLinks.ToList();
    }
    
    /// <summary>
    /// Returns true only when both ends exist and neither end's object matches its own Process
    /// processor, either by type or by id; a missing end always gives false.
    /// </summary>
    private static bool CheckIsProcessorLink(DataColumnsFlows dcf)
    {
        if (dcf.Inflow is not null && dcf.Outflow is not null)
        {
            // Only when the inflow object differs from its processor is the outflow side tested,
            // so a match on the inflow side short-circuits to false.
            if (dcf.Inflow.Process.ProcessorType != dcf.Inflow.ObjectType
                || dcf.Inflow.Process.ProcessorId != dcf.Inflow.ObjectId)
            {
                return dcf.Outflow.Process.ProcessorType != dcf.Outflow.ObjectType
                    || dcf.Outflow.Process.ProcessorId != dcf.Outflow.ObjectId;
            }
        }
        return false;
    }
    
    private static IEnumerable<DataLineagePortLink> GetStandardPortLinks(DataColumnsFlows dcf)
    {
        return
            [
                new DataLineagePortLinkBuilder()
                    .SetBaseProperties(dcf)
                    .SetStandardPortLink(dcf)
                    .Build()
            ];
    }

    /// <summary>
    /// Matches the queried object against each end's Process processor, not the end object itself,
    /// and needs both ends to be present.
    /// </summary>
    private static bool CheckIsProcessorContext(DataColumnsFlows dcf, string contextObjectType, int contextObjectId)
    {
        if (dcf.Inflow is null || dcf.Outflow is null)
        {
            return false;
        }
    
        if (dcf.Inflow.Process.ProcessorId == contextObjectId && dcf.Inflow.Process.ProcessorType == contextObjectType)
        {
            return true;
        }

        if (dcf.Outflow.Process.ProcessorId == contextObjectId && dcf.Outflow.Process.ProcessorType == contextObjectType)
        {
            return true;
        }
    
        return false;
    }
    
    /// <summary>
    /// Yields zero, one or two links, depending on the direction flags; with both flags false the
    /// row adds nothing.
    /// </summary>
    private static IEnumerable<DataLineagePortLink> GetProcessorContextPortLinks(DataColumnsFlows dcf,
        bool getInflow,
        bool getOutflow)
    {
        var portLinks = new List<DataLineagePortLink>();
        if (getInflow)
        {
            var toProcessorPortLink = new DataLineagePortLinkBuilder()
                .SetBaseProperties(dcf)
                .SetToProcessorPortLink(dcf)
                .Build();
            portLinks.Add(toProcessorPortLink);
        }

        if (getOutflow)
        {
            var fromProcessorPortLink = new DataLineagePortLinkBuilder()
                .SetBaseProperties(dcf)
                .SetFromProcessorPortLink(dcf)
                .Build();
            portLinks.Add(fromProcessorPortLink);
        }

        return portLinks;
    }

    /// <summary>
    /// A null column id set means no column filter. A non-null set goes to GetSelectedPorts, which
    /// filters by column id.
    /// </summary>
    private static IEnumerable<DataLineagePortLink> GetThroughProcessorPortLinks(
        DataColumnsFlows dcf,
        string contextObjectType,
        int contextObjectId,
        bool getInflow,
        bool getOutflow,
        ICollection<int>? flowColumnsIds)
    {
        var portLinksToAdd = new List<DataLineagePortLink>();
        return flowColumnsIds == null
            ? GetAllPorts(dcf, contextObjectType, contextObjectId, getInflow, getOutflow, portLinksToAdd)
            : GetSelectedPorts(dcf, contextObjectType, contextObjectId, getInflow, getOutflow, flowColumnsIds, portLinksToAdd);
    }

    private static IEnumerable<DataLineagePortLink> GetAllPorts(
        DataColumnsFlows dcf,
        string contextObjectType,
        int contextObjectId,
        bool getInflow,
        bool getOutflow,
        List<DataLineagePortLink> portLinksToAdd)
    {
        // The null check lets AddPortLinkIfNeeded dereference both ends with the null-forgiving
        // operator.
        if (dcf.Inflow is null || dcf.Outflow is null)
        {
            return portLinksToAdd;
        }

        AddPortLinkIfNeeded(dcf, contextObjectType, contextObjectId, getInflow, getOutflow, null, portLinksToAdd);
        return portLinksToAdd;
    }

    private static IEnumerable<DataLineagePortLink> GetSelectedPorts(
        DataColumnsFlows dcf,
        string contextObjectType,
        int contextObjectId,
        bool getInflow,
        bool getOutflow,
        ICollection<int> flowColumnsIds,
        List<DataLineagePortLink> portLinksToAdd)
    {
        // A null set never gets here, so the IsNullOrEmpty check makes an empty set yield no
        // links, where null yields all of them.
        if (dcf.Inflow is null || dcf.Outflow is null || flowColumnsIds.IsNullOrEmpty())
        {
            return portLinksToAdd;
        }

        AddPortLinkIfNeeded(dcf, contextObjectType, contextObjectId, getInflow, getOutflow, flowColumnsIds, portLinksToAdd);
        return portLinksToAdd;
    }

    private static void AddPortLinkIfNeeded(
        DataColumnsFlows dcf,
        string contextObjectType,
        int contextObjectId,
        bool getInflow,
        bool getOutflow,
        ICollection<int>? flowColumnsIds,
        List<DataLineagePortLink> portLinksToAdd)
    {
        // The flags cross over: the inflow end matching the queried object needs getOutflow, and
        // the outflow end matching needs getInflow.
        bool isInflowContext = dcf.Inflow!.ObjectId == contextObjectId && dcf.Inflow.ObjectType == contextObjectType && getOutflow;
        bool isOutflowContext = dcf.Outflow!.ObjectId == contextObjectId && dcf.Outflow.ObjectType == contextObjectType && getInflow;

        // With a filter, the inflow column id must be in the set. For example, if the set is {5}
        // and InflowColumnId is 5, the to-processor link is added.
        if (isInflowContext && (flowColumnsIds == null || flowColumnsIds.Contains(dcf.InflowColumnId.Value)))
        {
            var toProcessorPortLink = new DataLineagePortLinkBuilder()
                .SetBaseProperties(dcf)
                .SetToProcessorPortLink(dcf)
                .Build();
            portLinksToAdd.Add(toProcessorPortLink);
        }

        // The outflow side is checked on its own, so one row can add both links when both ends
        // match the queried object.
        if (isOutflowContext && (flowColumnsIds == null || flowColumnsIds.Contains(dcf.OutflowColumnId.Value)))
        {
            var fromProcessorPortLink = new DataLineagePortLinkBuilder()
                .SetBaseProperties(dcf)
                .SetFromProcessorPortLink(dcf)
                .Build();
            portLinksToAdd.Add(fromProcessorPortLink);
        }
    }
}
