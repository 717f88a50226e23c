/*
 * Builds a global lineage node for one data source. The node key is made from the database type
 * and the data source id in the same way as the link builder's endpoint keys. Inflow and outflow
 * counts are looked up by id. The data source is matched from a list, and a placeholder marked
 * unknown stands in when no match is found.
 */
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models.GlobalLineage;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Application.Features.DataLineage.Builders
{
    public class GlobalDataLineageNodeDTOBuilder
    {
        private readonly GlobalDataLineageNodeDTO dto = new GlobalDataLineageNodeDTO();

        private readonly string databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);

        public GlobalDataLineageNodeDTO Build()
        {
            return dto;
        }

        public GlobalDataLineageNodeDTOBuilder SetNodeId(int dataSourceId)
        {
            // Uses the same type string and key helper as the link builder's endpoints, so equal
            // ids give equal keys.
            dto.NodeId = DataLineageKeyCreator.GetKey(databaseType, dataSourceId);
            return this;
        }

        public GlobalDataLineageNodeDTOBuilder SetInflowCount(int dataSourceId, Dictionary<int, int> flowCountByDataSourceId)
        {
            if (flowCountByDataSourceId == null)
                return this;

            // An id absent from the map gives 0. A null map leaves the count at its default
            // instead.
            dto.InflowCount = flowCountByDataSourceId.GetValueOrDefault(dataSourceId, 0);
            return this;
        }

        public GlobalDataLineageNodeDTOBuilder SetOutflowCount(int dataSourceId, Dictionary<int, int> flowCountByDataSourceId)
        {
            if (flowCountByDataSourceId == null)
                return this;

            dto.OutflowCount = flowCountByDataSourceId.GetValueOrDefault(dataSourceId, 0);
            return this;
        }

        public GlobalDataLineageNodeDTOBuilder SetDataSource(int dataSourceId, IList<SimpleDataSourceDTO> dataSources)
        {
            // Takes the first entry with a matching id. A null list gives null, and it is then
            // handled like an id that is not found.
            var dataSource = dataSources?.FirstOrDefault(ds => ds.Id == dataSourceId);

            // Without a match, the node gets a placeholder data source carrying the requested id
            // and is flagged IsUnknown. IsUnknown is set only on this path.
            if (dataSource == null)
            {
                dto.DataSource = CreateUnknownDataSource(dataSourceId);
                dto.IsUnknown = true;
                return this;
            }

            dto.DataSource = dataSource;
            return this;
        }

        /// <summary>
        /// The placeholder keeps the requested id and the database type, so the node's key and type
        /// stay consistent with a real data source.
        /// </summary>
        private SimpleDataSourceDTO CreateUnknownDataSource(int dataSourceId)
        {
            return new SimpleDataSourceDTO
            {
                Id = dataSourceId,
                DisplayName = "Unknown Data Source",
                Type = databaseType,
            };
        }
    }
}
