using Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Features.DataLineage.Tools {
    public static class DataLineageFlowFinder {
        /// <summary>
        /// Find inflows that directly goes to datasource. So they do not start from inflow of the datasource.
        /// </summary>
        public static IList<DataLineageContextDataFlow> FindFirstInflows(this IList<DataLineageContextDataFlow> allFlows, int dataSourceId) {
            // Keeps only flows that cross into the data source from another database. Flows inside
            // the data source, where both ends share the id, are excluded.
            return allFlows.Where(flow => 
                flow.OutflowObjectDatabaseId == dataSourceId && flow.InflowObjectDatabaseId != dataSourceId)
                .ToList();
        }

        /// <summary>
        /// Find inflows that directly goes to datasource. Can be filtered by the context objects that you need
        /// So they do not start from inflow of the datasource.
        /// These inflows belongs to the inflow objects of the objects beloing to the context
        /// </summary>
        public static IList<DataLineageContextDataFlow> FindFirstInflows(this IList<DataLineageContextDataFlow> allFlows, int dataSourceId,
            IEnumerable<ObjectIdWithType> contextObjects) {
            return allFlows
                .Where(flow => flow.OutflowObjectDatabaseId != dataSourceId && flow.InflowObjectDatabaseId == dataSourceId)
                .Where(flow => contextObjects.Any(obj => flow.InflowObjectId == obj.ObjectId && flow.InflowObjectType == obj.ObjectType))
                .ToList();
        }

        /// <summary>
        /// Find outflows that directly goes from the datasource. So they do not attach to the outflow of the datasource.
        /// </summary>
        public static IList<DataLineageContextDataFlow> FindLastOutflows(this IList<DataLineageContextDataFlow> allFlows, int dataSourceId) {
            // Keeps only flows that leave the data source for another database. Flows inside the
            // data source are excluded.
            return allFlows.Where(flow => flow.OutflowObjectDatabaseId != dataSourceId &&
                flow.InflowObjectDatabaseId == dataSourceId)
                .ToList();
        }

        /// <summary>
        /// Find outflows that directly goes from the datasource. So they do not attach to the outflow of the datasource.
        /// </summary>
        public static IList<DataLineageContextDataFlow> FindLastOutflows(this IList<DataLineageContextDataFlow> allFlows, int dataSourceId,
            IEnumerable<ObjectIdWithType> contextObjects) {
            return allFlows
                .Where(flow => flow.OutflowObjectDatabaseId == dataSourceId && flow.InflowObjectDatabaseId != dataSourceId)
                .Where(flow => contextObjects.Any(obj => flow.OutflowObjectId == obj.ObjectId && flow.OutflowObjectType == obj.ObjectType)).ToList();
        }
    }
}
