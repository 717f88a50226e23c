/*
 * Turns normalized lineage edges into data source contexts, each holding the linked object pairs
 * of the edges grouped under one database id. MapToLinkedObjects converts each edge, and both
 * grouping methods pass their groups to it.
 */
using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Features.DataLineage.Tools {
    public static class DataLineageFlowMapper {
        /// <summary>
        /// Type string placed on every database reference built below, computed once for the class.
        /// </summary>
        private static readonly string databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);

        public static IList<DataLineageDataSourceContext> MapToOutflowDataSource(this IEnumerable<DataLineageContextDataFlow> flows) {
            // Groups by the target database, so an edge from database 3 to database 5 lands in the
            // context for 5. MapToInflowDataSource groups by the source database instead.
            return flows.GroupBy(flow => flow.OutflowObjectDatabaseId)
                .Select(gr => new DataLineageDataSourceContext(gr.Key)
                .AddToLinkedChildren(gr.MapToLinkedObjects()))
                .ToList();
        }

        public static IList<DataLineageDataSourceContext> MapToInflowDataSource(this IEnumerable<DataLineageContextDataFlow> flows) {
            return flows.GroupBy(flow => flow.InflowObjectDatabaseId)
                .Select(gr => new DataLineageDataSourceContext(gr.Key)
                .AddToLinkedChildren(gr.MapToLinkedObjects()))
                .ToList();
        }

        public static IList<DataLineageLinkedObjects> MapToLinkedObjects(this IEnumerable<DataLineageContextDataFlow> flows) {
            return flows.Select(flow => {
                // Each end is paired with its own database as a database-typed reference. An edge
                // from object 10 in database 3 to object 20 in database 5 yields the links 10 in 3
                // and 20 in 5.
                var outflowDataSource = new ObjectIdWithType(flow.OutflowObjectDatabaseId, databaseType);
                var outflowSource = new DataLineageLinkedObject(new ObjectIdWithType(flow.OutflowObjectId, flow.OutflowObjectType), outflowDataSource);
                var inflowDataSource = new ObjectIdWithType(flow.InflowObjectDatabaseId, databaseType);
                var inflowSource = new DataLineageLinkedObject(new ObjectIdWithType(flow.InflowObjectId, flow.InflowObjectType), inflowDataSource);
                return new DataLineageLinkedObjects(inflowSource,outflowSource);
            })
            .ToList();
        }
    }
}
