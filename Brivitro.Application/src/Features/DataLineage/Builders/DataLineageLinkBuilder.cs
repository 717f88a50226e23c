/*
 * Assembles one DataLineageLink between two lineage nodes through chained setters that write into
 * a single instance, which Build then returns. Both node ids are keys made by
 * DataLineageKeyCreator from an object type and id. The counters count the distinct inflow and
 * outflow objects among the given flows, and the flow ids keep the distinct non-null process ids.
 * The manual flag is set when any source equals the user source string, and a setter given a null
 * collection leaves the link unchanged.
 */
using Brivitro.Application.Common.Models;
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Builders;

public class DataLineageLinkBuilder
{
    /// <summary>
    /// The single instance every setter mutates; Build returns this same object, so setters called
    /// after Build still change the returned link.
    /// </summary>
    private readonly DataLineageLink dto = new();
    /// <summary>
    /// Computed once for the type; SetIsManual compares each source string against it with ordinal
    /// equality.
    /// </summary>
    private static readonly string userSource = UserTypeEnum.TypeToString(UserTypeEnum.UserType.USER);

    public DataLineageLink Build()
    {
        return dto;
    }

    public DataLineageLinkBuilder SetNodeIdFrom(string objectType, int objectId)
    {
        dto.NodeIdFrom = DataLineageKeyCreator.GetKey(objectType, objectId);
        return this;
    }
    public DataLineageLinkBuilder SetNodeIdTo(string objectType, int objectId)
    {
        dto.NodeIdTo = DataLineageKeyCreator.GetKey(objectType, objectId);
        return this;
    }

    public DataLineageLinkBuilder SetNodeCounters(IEnumerable<DataLineageContextDataFlow> flows)
    {
        if (flows is null)
        {
            return this;
        }

        // Counts distinct id and type pairs: inflows (1,"table"), (1,"table") and (2,"view") give
        // 2, and the same id under two types counts twice.
        dto.NodeCounterFrom = flows
            .GroupBy(flow => new { flow.InflowObjectId, flow.InflowObjectType })
            .Count();

        dto.NodeCounterTo = flows
            .GroupBy(flow => new { flow.OutflowObjectId, flow.OutflowObjectType })
            .Count();

        return this;
    }

    public DataLineageLinkBuilder SetProcessIds(IEnumerable<int?> processIds)
    {
        if (processIds is null)
        {
            return this;
        }

        var flowIds = processIds
            .Where(id => id.HasValue)
            .Cast<int>()
            .Distinct()
            .ToList();

        // An empty result is stored as null rather than an empty list.
        dto.FlowIds = flowIds.Any() ? flowIds : null;

        return this;
    }

    public DataLineageLinkBuilder SetIsManual(IEnumerable<string> sources)
    {
        if (sources is null)
        {
            return this;
        }

        // An empty sequence gives false.
        dto.IsManual = sources.Any(source => source == userSource);

        return this;
    }
}
