/*
 * Answers a column lineage request for one object: it picks a query by the object's type, works
 * out which database holds that object, and hands the rows to the processing service to build
 * links, object nodes and group nodes. The query must run first, since both the processed object
 * and the processed database are compared against its rows. Group nodes are appended after object
 * nodes in the returned node list.
 */
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.DTO;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Interfaces.Query;
using Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Tools;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Application.Common.Tools;

namespace Brivitro.Repository.Services.Features.DataLineage.ColumnLevel.Services
{
    public class ColumnDataLineageService : IColumnDataLineageService
    {
        private readonly IColumnDataLineageProcessingService columnDataLineageProcessingService;
        private readonly IReportsColumnDataLineageQueryService reportsColumnDataLineageQueryService;
        private readonly ITablesColumnDataLineageQueryService tablesColumnDataLineageQueryService;
        private readonly IProceduresColumnDataLineageQueryService proceduresColumnDataLineageQueryService;

        public ColumnDataLineageService(IColumnDataLineageProcessingService columnDataLineageProcessingService,
            IReportsColumnDataLineageQueryService reportsColumnDataLineageQueryService,
            ITablesColumnDataLineageQueryService tablesColumnDataLineageQueryService,
            IProceduresColumnDataLineageQueryService proceduresColumnDataLineageQueryService)
        {
            this.columnDataLineageProcessingService = columnDataLineageProcessingService;
            this.reportsColumnDataLineageQueryService = reportsColumnDataLineageQueryService;
            this.tablesColumnDataLineageQueryService = tablesColumnDataLineageQueryService;
            this.proceduresColumnDataLineageQueryService = proceduresColumnDataLineageQueryService;
        }

        /// <summary>
        /// An unknown or unsupported type string gives no rows, and every processing step then
        /// returns an empty list, so the result has empty nodes and links.
        /// </summary>
        public async Task<ColumnDataLineageDTO> GetData(int objectId, string objectTypeContext)
        {
            var queryResult = await GetQueryData(objectId, objectTypeContext);
            var processedObject = new ColumnLineageProcessedModel(
                objectId,
                objectTypeContext);
            var processedDatabase = GetProcessedDatabase(queryResult, processedObject);

            var links = columnDataLineageProcessingService.GetLinks(processedObject, queryResult);
            var nodes = columnDataLineageProcessingService.GetNodes(processedObject, processedDatabase, queryResult);
            var groups = columnDataLineageProcessingService.GetGroups(processedDatabase, queryResult);
            return new ColumnDataLineageDTO(nodes.Concat(groups), links);
        }

        /// <summary>
        /// Finds the processed object's database from the first row where it appears as inflow,
        /// falling back to the first row where it appears as outflow; inflow wins when both exist.
        /// Example: if the object shows up only as outflow in a row whose OutflowDatabaseId is 7,
        /// the result is (7, "DATABASE").
        /// </summary>
        private ColumnLineageProcessedModel GetProcessedDatabase(IEnumerable<ColumnDataLineageResult> data, ColumnLineageProcessedModel processedObject)
        {
            var inflowProcessedObject = data?.FirstOrDefault(x => processedObject.Equals(new ColumnLineageProcessedModel(x.InflowObjectId, x.InflowObjectType)));
            var outflovProcessedObject = data?.FirstOrDefault(x => processedObject.Equals(new ColumnLineageProcessedModel(x.OutflowObjectId, x.OutflowObjectType)));
            if (inflowProcessedObject is null && outflovProcessedObject is null)
            {
                // No row mentions the processed object, including for null or empty data, so an id
                // of -1 with an empty type is returned.
                return new ColumnLineageProcessedModel(-1, string.Empty);
            }
            else if (inflowProcessedObject is null)
            {
                return new ColumnLineageProcessedModel(outflovProcessedObject!.OutflowDatabaseId, "DATABASE");
            }
            else
            {
                return new ColumnLineageProcessedModel(inflowProcessedObject!.InflowDatabaseId, "DATABASE");
            }
        }

        private Task<IEnumerable<ColumnDataLineageResult>> GetQueryData(int objectId, string objectTypeContext)
        {
            // The type string is parsed to SharedObjectTypeEnum, and the category checks run in
            // the order procedures, reports, tables, with the first match picking the query
            // service.
            var objectType = Shared.Enums.SharedObjectTypeEnum.StringToType(objectTypeContext);
            if (objectType.HasValue)
            {
                if (SharedObjectTypeEnum.GetTypesStoredInProceduresTable().Contains(objectType.Value))
                {
                    return proceduresColumnDataLineageQueryService.GetData(objectId);
                }
                if (SharedObjectTypeEnum.GetTypesStoredInReportsTable().Contains(objectType.Value))
                {
                    return reportsColumnDataLineageQueryService.GetData(objectId);
                }
                if (SharedObjectTypeEnum.GetTypesStoredInTablesTable().Contains(objectType.Value))
                {
                    return tablesColumnDataLineageQueryService.GetData(objectId);
                }
            }

            // Reached for an unparsable type or one in none of the three categories.
            return Task.FromResult(Enumerable.Empty<ColumnDataLineageResult>());
        }
    }
}
