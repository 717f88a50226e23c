/*
 * Builds a global lineage link between two data sources. The link's endpoint keys are made from
 * the database object type and each data source id. Its two counters are sums taken over
 * per-object-type flow counts.
 */
using Brivitro.Application.Features.DataLineage.Creators;
using Brivitro.Application.Features.DataLineage.Models.GlobalLineage;
using Brivitro.CommonModels.Models.Features.DataSources;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using System;
using System.Buffers;
using System.Collections.Generic;
using System.Linq;
using DataLineageQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;

namespace Brivitro.Application.Features.DataLineage.Builders
{
    public class GlobalDataLineageLinkDTOBuilder
    {
        private readonly GlobalDataLineageLinkDTO dto = new GlobalDataLineageLinkDTO();

        /// <summary>
        /// The string form of the Database object type, used as the type part of every key this
        /// builder makes.
        /// </summary>
        private readonly string databaseType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Database);

        public GlobalDataLineageLinkDTO Build()
        {
            return dto;
        }

        /// <summary>
        /// The source and target ids go through the same key helper, so both endpoints share one
        /// key format.
        /// </summary>
        public GlobalDataLineageLinkDTOBuilder SetNodeIdFrom(int dataSourceId)
        {
            dto.NodeIdFrom = GetDatabaseKey(dataSourceId);
            return this;
        }

        public GlobalDataLineageLinkDTOBuilder SetNodeIdTo(int dataSourceId)
        {
            dto.NodeIdTo = GetDatabaseKey(dataSourceId);
            return this;
        }

        public GlobalDataLineageLinkDTOBuilder SetNodeCounterFrom(IEnumerable<DataLineageQueryMappings.DataLineageObjectTypeFlow> objectTypeFlows)
        {
            if (objectTypeFlows == null)
                return this;

            // Adds the inflow counts of all object types. For example, two entries with inflow
            // counts 3 and 2 give 5. A null sequence leaves the counter at its default.
            dto.NodeCounterFrom = objectTypeFlows.Sum(flow => flow.Inflow.Count);
            return this;
        }

        public GlobalDataLineageLinkDTOBuilder SetNodeCounterTo(IEnumerable<DataLineageQueryMappings.DataLineageObjectTypeFlow> objectTypeFlows)
        {
            if (objectTypeFlows == null)
                return this;

            // Same as the inflow sum but over outflow counts, so the two counters can differ for
            // the same set of entries.
            dto.NodeCounterTo = objectTypeFlows.Sum(flow => flow.Outflow.Count);
            return this;
        }

        /// <summary>
        /// Both endpoint setters use this helper, so every key here is made from the database type
        /// and the given id.
        /// </summary>
        private string GetDatabaseKey(int databaseId)
        {
            return DataLineageKeyCreator.GetKey(databaseType, databaseId);
        }
    }
}
