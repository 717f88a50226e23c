/*
 * Walks the data lineage graph outward from one object, one direction per method. Each step finds
 * the processes that touch the object and runs an embedded SQL script for those processes to get
 * the neighbouring objects. Both recursive methods fill two lists owned by the caller: results
 * collects diagram rows and nodesToSkip records objects already expanded, so the same lists must
 * be passed through a whole walk. The private script runner splices process ids and table-like
 * type names into the script text, then binds the object id, object type and current user's id as
 * parameters.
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
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Shared.Tools;
using System.Reflection;
using MediatR;
using Brivitro.Repository.Services.Features.DataLineage.ObjectLevel.Tools;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Repository.Services.Settings;

namespace Brivitro.Repository.Services.SqlServer.Features.DataLineage.ObjectLevel.Services
{
    /// <summary>
    /// Keeps no per-walk state of its own; everything a walk gathers lives in the lists the caller
    /// passes in.
    /// </summary>
    public class DataLineageLazyDataService : BaseService
    {
        /// <summary>
        /// Text tokens in the embedded scripts that GetDataLineageDiagramDataResults replaces by
        /// plain string substitution rather than by SQL parameters.
        /// </summary>
        private const string CUSTOM_PARAMETER_PROCESSORS_ID = "@CUSTOM_PARAMETER_PROCESSORS_ID";
        private const string CUSTOM_PARAMETER_TABLE_PROCESSORS = "@CUSTOM_PARAMETER_TABLE_PROCESSORS";

        /// <summary>
        /// Supplies the user_id parameter for every script run.
        /// </summary>
        protected readonly ICurrentUserService currentUserService;

        public DataLineageLazyDataService(RepositoryDbContext repositoryContext, ICurrentUserService currentUserService) : base(repositoryContext)
        {
            this.currentUserService = currentUserService;
        }

        /// <summary>
        /// Downstream walk (outflow). A null depth means no limit. Levels count from currentDepth
        /// 0, so depth 2 expands the root and its direct neighbours but not theirs, and depth 0
        /// returns before any query.
        /// </summary>
        public async Task GetDataFlowDataByObjectRecursiveRightSide(int id, string objectClass, List<DataLineageDiagramDataResult> results, List<NodeToIgnore> nodesToSkip, int? depth = null, int currentDepth = 0, CancellationToken ct = default)
        {
            if (depth != null && currentDepth == depth)
                return;

            List<int> processesId = new List<int>();

            // Processes whose data flow takes this object in, with direction IN.
            var processesFromDataFlows = await RepositoryContext
                .DataFlows
                .Where(x => x.ObjectId == id && x.ObjectType.Equals(objectClass) && x.Direction.Equals("IN"))
                .Select(x => x.ProcessId)
                .Distinct()
                .ToListAsync(ct);

            // Processes run by this object as processor, so a processing object also reaches what
            // its own processes produce.
            var processesFromLineageDiagram = await RepositoryContext
                .DataProcesses
                .Where(x => x.ProcessorId == id && x.ProcessorType.Equals(objectClass))
                .Select(x => x.ProcessId)
                .Distinct()
                .ToListAsync(ct);

            processesId.AddRange(processesFromDataFlows);
            processesId.AddRange(processesFromLineageDiagram);
            // Deduplicated because one process can match both queries.
            processesId = processesId.Distinct().ToList();

            // With no matching process the object is a leaf: nothing is added and it is not marked
            // as visited.
            if (processesId == null || processesId.Count() == 0)
                return;

            var data = await GetDataLineageDiagramDataResults(id, objectClass, processesId, "Resources.DataLineage.DataLineageDiagramDataRightSide.sql", ct);

            // A row is skipped when one already in results has the same object, class, process and
            // direction; a stored row with a null Direction never matches, so such rows are not
            // filtered here.
            results.AddRange(data.Where(x => !results
            .Any(y => y.ObjectId == x.ObjectId
                      && y.ObjectClass.Equals(x.ObjectClass)
                      && y.ProcessId == x.ProcessId
                      && y.Direction?.Equals(x.Direction) == true)));

            // Marks this object as expanded before recursing, so a cycle in the graph ends instead
            // of recursing forever.
            nodesToSkip.Add(new NodeToIgnore() { Id = id, ObjectClass = objectClass });

            // Only neighbours not yet expanded are walked next; nodesToSkip is shared, so an
            // object expanded earlier, in either direction, is not expanded again.
            foreach (var result in data.Where(x => !nodesToSkip.Any(y => y.Id == x.ObjectId && y.ObjectClass.Equals(x.ObjectClass))))
            {
                await GetDataFlowDataByObjectRecursiveRightSide(result.ObjectId, result.ObjectClass, results, nodesToSkip, depth, currentDepth + 1, ct);
            }
        }

        /// <summary>
        /// Upstream walk (inflow), using the left-side script with the same depth, leaf and visited
        /// rules as the right side.
        /// </summary>
        public async Task GetDataFlowDataByObjectRecursiveLeftSide(int id, string objectClass, List<DataLineageDiagramDataResult> results, List<NodeToIgnore> nodesToSkip, int? depth = null, int currentDepth = 0, CancellationToken ct = default)
        {
            if (depth != null && currentDepth == depth)
                return;

            // Because && binds tighter than ||, this matches flows that put this object out, or
            // any flow of a process whose processor is this object; processor matches here come
            // only through processes that have a data flow row.
            var processesId = await RepositoryContext
                .DataFlows
                .Include(x => x.Process)
                .Where(x => x.ObjectId == id && x.ObjectType.Equals(objectClass) && x.Direction.Equals("OUT") || (x.Process.ProcessorId == id && x.Process.ProcessorType.Equals(objectClass)))
                .Select(x => x.ProcessId)
                .Distinct()
                .ToListAsync(ct);

            if (processesId == null || processesId.Count() == 0)
                return;

            var data = await GetDataLineageDiagramDataResults(id, objectClass, processesId, "Resources.DataLineage.DataLineageDiagramDataLeftSide.sql", ct);

            results.AddRange(data.Where(x => !results
            .Any(y => y.ObjectId == x.ObjectId
                      && y.ObjectClass.Equals(x.ObjectClass)
                      && y.ProcessId == x.ProcessId
                      && y.Direction?.Equals(x.Direction) == true)));

            nodesToSkip.Add(new NodeToIgnore() { Id = id, ObjectClass = objectClass });

            foreach (var result in data.Where(x => !nodesToSkip.Any(y => y.Id == x.ObjectId && y.ObjectClass.Equals(x.ObjectClass))))
            {
                await GetDataFlowDataByObjectRecursiveLeftSide(result.ObjectId, result.ObjectClass, results, nodesToSkip, depth, currentDepth + 1, ct);
            }
        }

        /// <summary>
        /// Loads the script and replaces the process token with the comma-joined ids, so [3, 7]
        /// gives 3,7. The table token becomes each supported type string in single quotes, comma
        /// separated. The script is then run into the keyless result set.
        /// </summary>
        private Task<List<DataLineageDiagramDataResult>> GetDataLineageDiagramDataResults(int id, string objectClass, List<int> processesId, string queryScriptName, CancellationToken ct = default)
        {
            var objectTypes = ObjectTypeHandler.GetAllTableLikeObjectsSupport().ToList();

            var query = SQLFileReader.GetSqlFileContent(Assembly.GetExecutingAssembly(), queryScriptName);
            query = query.Replace(CUSTOM_PARAMETER_PROCESSORS_ID, string.Join(',', processesId));
            query = query.Replace(CUSTOM_PARAMETER_TABLE_PROCESSORS, string.Join(',', objectTypes.Select(y => "'" + y.TypeString + "'")));

            // Only the object id, object type and user id are bound as SQL parameters; the two
            // lists are already part of the text.
            return RepositoryContext
               .DataLineageDiagramDataResult
               .FromSqlRaw(query,
               new SqlParameter("object_id", id), new SqlParameter("object_type", objectClass),
               new SqlParameter("user_id", currentUserService.Id))
               .ToListAsync(ct);
        }
    }
}
