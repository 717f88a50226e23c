/*
 * Builds data lineage diagrams for a single object, a database, a domain or an area. Each entry
 * point first picks root objects: either the one asked for, or those returned by an embedded SQL
 * script whose tokens are filled with id lists and object type lists. The roots then go to one
 * shared private method. That method walks inflow and outflow for each root through
 * DataLineageLazyDataService with one results list and one visited list, removes duplicate rows
 * and passes them with the roots to the diagram builder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Data.SqlClient;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.DTO;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Services;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Interfaces;
using Brivitro.Shared.Tools;
using System.Reflection;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools;
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Models;
using Brivitro.Shared.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Application.Common.ObjectTypesSupport;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.ObjectLevel.Services
{
    public class DataLineageService : BaseService, IDataLineageService
    {
        private readonly DataLineageDiagramDataBuilder diagramBuilder;
        private readonly DataLineageLazyDataService lazyDataLineageService;
        private readonly IAreaNestedContainersService areaNestedContainersService;
        private readonly IDomainNestedContainersService domainNestedContainersService;

        /// <summary>
        /// Token for the quoted table-like type list in the database script; unlike the three below
        /// it has no braces.
        /// </summary>
        private const string CUSTOM_PARAMETER_TABLE_PROCESSORS = "@CUSTOM_PARAMETER_TABLE_PROCESSORS";
        /// <summary>
        /// Braced tokens that ReplaceObjectTypeParameters fills in the domain and area scripts.
        /// </summary>
        private const string PROCEDURE_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_PROCEDURES_OBJECT_TYPES}";
        private const string TABLE_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_TABLES_OBJECT_TYPES}";
        private const string REPORT_TYPES_PARAM_NAME = "{@CUSTOM_PARAMETER_REPORTS_OBJECT_TYPES}";

        public DataLineageService(RepositoryDbContext repositoryContext, DataLineageDiagramDataBuilder dataLineageDiagramDataBuilder, DataLineageLazyDataService dataLineageLazyDataService,
            IAreaNestedContainersService areaNestedContainersService, IDomainNestedContainersService domainNestedContainersService)
            : base(repositoryContext)
        {
            diagramBuilder = dataLineageDiagramDataBuilder;
            lazyDataLineageService = dataLineageLazyDataService;
            this.areaNestedContainersService = areaNestedContainersService;
            this.domainNestedContainersService = domainNestedContainersService;
        }

        /// <summary>
        /// The only entry point that can limit direction: GetInflow runs the left-side walk and
        /// GetOutflow the right-side one, each starting at depth 0.
        /// </summary>
        public Task<DataLineageDiagramDTO> GetObjectDataLineageDiagram(GetObjectDataQuery query, CancellationToken ct = default)
        {
            var rootObject = new DataLineageDistinctModel()
            {
                Id = query.Id,
                Class = query.ObjectClass
            };

            return GetDataLineageDiagram(query.Depth, query.GetInflow, query.GetOutflow, ct, rootObject);
        }

        /// <summary>
        /// Roots are whatever the database script returns for database_id, after its types token is
        /// replaced by the quoted, comma-separated supported type strings.
        /// </summary>
        public async Task<DataLineageDiagramDTO> GetDatabseDataLineageDiagram(int id, int? depth, CancellationToken ct = default)
        {
            var objectTypes = ObjectTypeHandler.GetAllTableLikeObjectsSupport().ToList();

            var query = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.DataLineage.DatabaseDataLineageDiagramData.sql");
            query = query.Replace(CUSTOM_PARAMETER_TABLE_PROCESSORS, string.Join(',', objectTypes.Select(y => "'" + y.TypeString + "'")));

            var rootObjects = await RepositoryContext
                .DataLineageDistinctModel
                .FromSqlRaw(query, new SqlParameter("database_id", id))
                .ToArrayAsync(ct);

            var result = await GetDataLineageDiagram(depth, ct, rootObjects);

            return result;
        }

        public async Task<DataLineageDiagramDTO> GetDomainDataLineageDiagram(int id, int? depth, bool includeNestedAreas, CancellationToken ct = default)
        {
            string query;

            // With nested areas, the domain's nested container ids go into the with-areas script;
            // an empty id list falls back to the plain domain script, so that script never gets an
            // empty id list.
            if (includeNestedAreas)
            {
                var nestedAreaIds = await domainNestedContainersService.GetNestedContainerIds(id, ct);
                query = nestedAreaIds.Any() ? GetContainerObjectsQuery(nestedAreaIds?.ToList(), "Resources.DataLineage.DomainDataLineageDiagramDataWithAreas.sql") : GetDomainDataLineage();
            }
            else
            {
                query = GetDomainDataLineage();
            }

            // domain_id is bound whichever script was chosen.
            var rootObjects = await RepositoryContext
                .DataLineageDistinctModel
                .FromSqlRaw(query, new SqlParameter("domain_id", id))
                .ToArrayAsync(ct);

            var result = await GetDataLineageDiagram(depth, ct, rootObjects);

            return result;
        }

        public async Task<DataLineageDiagramDTO> GetAreaDataLineageDiagram(int id, int? depth, bool includeNestedAreas, CancellationToken ct = default)
        {
            // The area itself is always in the list and nested ids are added to it, so area 5 with
            // nested 9 and 12 gives the token 5,9,12.
            var areaIds = new List<int>() { id };
            if (includeNestedAreas)
            {
                areaIds.AddRange(await areaNestedContainersService.GetNestedContainerIds(id, ct));
            }

            var query = GetContainerObjectsQuery(areaIds, "Resources.DataLineage.AreaDataLineageDiagramData.sql");

            // No SQL parameter is passed because the area ids are already spliced into the text.
            var rootObjects = await RepositoryContext
                .DataLineageDistinctModel
                .FromSqlRaw(query)
                .ToArrayAsync(ct);

            var result = await GetDataLineageDiagram(depth, ct, rootObjects);

            return result;
        }

        private static string GetDomainDataLineage()
        {
            var query = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), "Resources.DataLineage.DomainDataLineageDiagramData.sql");
            query = ReplaceObjectTypeParameters(query);
            return query;
        }

        /// <summary>
        /// Replaces the braced areas token with the comma-joined ids and then the object type
        /// tokens; the domain and area entry points both use it.
        /// </summary>
        private string GetContainerObjectsQuery(List<int> areaIds, string fileName)
        {
            var query = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), fileName)
                        .Replace("{@CUSTOM_PARAMETER_AREAS_ID}", string.Join(",", areaIds));
            query = ReplaceObjectTypeParameters(query);
            return query;
        }

        /// <summary>
        /// Each token becomes a type list from SharedObjectTypeEnum for procedure, table or report
        /// storage; a token the script lacks leaves it unchanged.
        /// </summary>
        private static string ReplaceObjectTypeParameters(string query)
        {
            query = query.Replace(PROCEDURE_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInProceduresTable());
            query = query.Replace(TABLE_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInTablesTable());
            query = query.Replace(REPORT_TYPES_PARAM_NAME, SharedObjectTypeEnum.GetListOfTypesStoredInReportsTable());
            return query;
        }

        /// <summary>
        /// Both-directions shortcut used by the database, domain and area entry points; ct comes
        /// before the params array, so callers pass it explicitly.
        /// </summary>
        private Task<DataLineageDiagramDTO> GetDataLineageDiagram(int? depth, CancellationToken ct = default, params DataLineageDistinctModel[] rootObjects)
        {
            return GetDataLineageDiagram(depth, true, true, ct, rootObjects);
        }

        private async Task<DataLineageDiagramDTO> GetDataLineageDiagram(int? depth, bool getInflow, bool getOutflow, CancellationToken ct = default, params DataLineageDistinctModel[] rootObjects)
        {
            // One results list and one visited list cover all roots and both directions, so an
            // object expanded from one root or direction is not expanded again from another.
            var results = new List<DataLineageDiagramDataResult>();
            var nodesToSkip = new List<NodeToIgnore>();

            foreach (var rootObject in rootObjects)
            {
                if (getInflow)
                {
                    // Inflow runs before outflow for each root. A root is never checked against
                    // the visited list, so its own neighbours are still fetched in both
                    // directions.
                    await lazyDataLineageService.GetDataFlowDataByObjectRecursiveLeftSide(rootObject.Id, rootObject.Class, results, nodesToSkip, depth, 0, ct);
                }
                if (getOutflow)
                {
                    await lazyDataLineageService.GetDataFlowDataByObjectRecursiveRightSide(rootObject.Id, rootObject.Class, results, nodesToSkip, depth, 0, ct);
                }
            }

            // The lazy walks only skip rows under their own four-field check, so this final pass
            // removes any rows DataLineageDiagramDataResultComparer treats as equal.
            var uniqueResults = results.Distinct(new DataLineageDiagramDataResultComparer()).ToList();

            var diagram = diagramBuilder.BuildDiagramData(uniqueResults, rootObjects);
            return diagram;
        }
    }
}
