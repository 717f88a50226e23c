/*
 * Rebuilds the data-flow cache table in one pass. It loads the database id of every table,
 * procedure and report, the processes, and the flows grouped by process. For each process it
 * writes the cross product of its IN and OUT flows, tagging each end with its object's database.
 * The whole table is then replaced through CacheTableWriter: every run deletes all rows and
 * inserts the new set, with nothing updated in place.
 */
using Brivitro.MaterializedCacheRecalculator.Common;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.MaterializedCacheRecalculator.CacheDataFlows;

/// <summary>
/// Recomputes cache_data_flows: for every data process, each object it reads (direction IN) paired with each
/// object it writes (direction OUT), with the databases of the processor and of both objects; a process that
/// only reads or only writes gives rows with the other side empty (processor flows).
/// </summary>
public class CacheDataFlowsRecalculationService : ICacheDataFlowsRecalculationService
{
    private readonly RepositoryDbContext context;

    public CacheDataFlowsRecalculationService(RepositoryDbContext context)
    {
        this.context = context;
    }

    public async Task Recalculate()
    {
        // Maps of object id to database id, read once so that each row's lookup happens in memory;
        // which map applies depends on the object type (see DatabaseOf).
        var tables = await context.Tables.AsNoTracking().ToDictionaryAsync(t => t.TableId, t => t.DatabaseId);
        var procedures = await context.Procedures.AsNoTracking().ToDictionaryAsync(p => p.ProcedureId, p => p.DatabaseId);
        var reports = await context.Reports.AsNoTracking().ToDictionaryAsync(r => r.ReportId, r => r.DatabaseId);
        var processes = await context.DataProcesses.AsNoTracking()
            .Select(p => new { p.ProcessId, p.ProcessorId, p.ProcessorType })
            .ToListAsync();
        // Grouped by process; indexing the lookup with a process that has no flows gives an empty
        // sequence, not an error.
        var flows = (await context.DataFlows.AsNoTracking()
                .Select(f => new Flow(f.ProcessId, f.FlowId, f.ObjectId, f.ObjectType, f.Direction))
                .ToListAsync())
            .ToLookup(f => f.ProcessId);

        // Picks the map by the upper-cased type: procedures and functions use one map, report-like
        // types another, and any other type, null included, falls to tables; an id missing from
        // the chosen map gives null.
        int? DatabaseOf(string objectType, int objectId)
        {
            Dictionary<int, int> source = objectType?.ToUpperInvariant() switch
            {
                "PROCEDURE" or "FUNCTION" => procedures,
                "REPORT" or "DASHBOARD" or "VISUALIZATION" or "DATASET" => reports,
                _ => tables
            };
            return source.TryGetValue(objectId, out int databaseId) ? databaseId : null;
        }

        // Read once so that every row of one run carries the same creation date.
        DateTime now = DateTime.UtcNow;
        var rows = new List<Brivitro.Repository.EntityFrameworkModel.Models.CacheDataFlows>();
        foreach (var process in processes)
        {
            // A processor whose database is not found is stored with database id 0, while an
            // unknown object database on either side stays null.
            int processorDatabaseId = DatabaseOf(process.ProcessorType, process.ProcessorId) ?? 0;
            // Direction matches case-insensitively; a flow with any other direction is in neither
            // list.
            var inflows = flows[process.ProcessId].Where(f => string.Equals(f.Direction, "IN", StringComparison.OrdinalIgnoreCase)).ToList();
            var outflows = flows[process.ProcessId].Where(f => string.Equals(f.Direction, "OUT", StringComparison.OrdinalIgnoreCase)).ToList();
            bool isProcessorFlow = inflows.Count == 0 || outflows.Count == 0;
            // An empty side becomes a single null so the loops still yield rows. For example, 2 IN
            // and 3 OUT give 6 rows with IsProcessorFlow false, 2 IN and no OUT give 2 rows with
            // empty outflow columns, and a process with no flows gives one row with both sides
            // empty.
            var inSide = inflows.Count > 0 ? inflows : new List<Flow> { null };
            var outSide = outflows.Count > 0 ? outflows : new List<Flow> { null };
            foreach (Flow inflow in inSide)
            {
                foreach (Flow outflow in outSide)
                {
                    rows.Add(new Brivitro.Repository.EntityFrameworkModel.Models.CacheDataFlows
                    {
                        ProcessorId = process.ProcessorId,
                        ProcessorType = process.ProcessorType,
                        ProcessorDatabaseId = processorDatabaseId,
                        InflowObjectId = inflow?.ObjectId,
                        InflowObjectType = inflow?.ObjectType,
                        InflowObjectDatabaseId = inflow == null ? null : DatabaseOf(inflow.ObjectType, inflow.ObjectId),
                        OutflowObjectId = outflow?.ObjectId,
                        OutflowObjectType = outflow?.ObjectType,
                        OutflowObjectDatabaseId = outflow == null ? null : DatabaseOf(outflow.ObjectType, outflow.ObjectId),
                        OutflowId = outflow?.FlowId,
                        IsProcessorFlow = isProcessorFlow,
                        CreationDate = now
                    });
                }
            }
        }
        await CacheTableWriter.ReplaceAsync(context, rows);
    }

    private sealed record Flow(int ProcessId, int FlowId, int ObjectId, string ObjectType, string Direction);
}
