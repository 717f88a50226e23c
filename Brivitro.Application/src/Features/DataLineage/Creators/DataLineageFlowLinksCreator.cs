/*
 * Turns data flows that cross a data source boundary into database-to-database lineage links.
 * Flows are grouped by their external database, and each group becomes one link whose counters
 * come from the group's flows. Inflows point from the external database to the data source, and
 * outflows point the other way. Results are lazy LINQ sequences, so grouping runs again on each
 * enumeration.
 */
using Brivitro.Application.Features.DataLineage.Builders;
using Brivitro.Application.Features.DataLineage.Models;
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.DataLineage.Creators;

public static class DataLineageFlowLinksCreator
{
    /// <summary>
    /// Both ends of every link are typed as databases, so this string is computed once and reused.
    /// </summary>
    static private readonly string databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);

    /// <summary>
    /// For example, inflows from databases 4, 4 and 7 give two links, 4 to dataSourceId with two
    /// flows counted and 7 to dataSourceId with one.
    /// </summary>
    public static IEnumerable<DataLineageLink> CreateInflowDataSourceFlowLinks(int dataSourceId,
        IList<DataLineageContextDataFlow> firstInflows)
        => firstInflows.GroupBy(flow => flow.InflowObjectDatabaseId)
            .Select(gr =>
            new DataLineageLinkBuilder()
                .SetNodeIdFrom(databaseType, gr.Key)
                .SetNodeIdTo(databaseType, dataSourceId)
                .SetNodeCounters(gr)
                .Build()
            );

    /// <summary>
    /// This mirrors the inflow case, with dataSourceId as the source and each outflow database as
    /// the target.
    /// </summary>
    public static IEnumerable<DataLineageLink> CreateOutflowDataSourceFlowLinks(int dataSourceId, IList<DataLineageContextDataFlow> lastOutflows)
        => lastOutflows.GroupBy(flow => flow.OutflowObjectDatabaseId)
            .Select(gr =>
            new DataLineageLinkBuilder()
                .SetNodeIdFrom(databaseType, dataSourceId)
                .SetNodeIdTo(databaseType, gr.Key)
                .SetNodeCounters(gr)
                .Build()
            );
}
