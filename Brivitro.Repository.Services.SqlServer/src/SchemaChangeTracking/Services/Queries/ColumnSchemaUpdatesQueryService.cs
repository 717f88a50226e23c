/*
 * Lists the schema updates that changed a given column, newest first. The column's change rows
 * supply the update ids, those ids filter the SchemaUpdates set, and optional paging is applied
 * last.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Extensions;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Parameters;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries
{
    public class ColumnSchemaUpdatesQueryService : BaseSchemaUpdatesQueryService, IColumnSchemaUpdatesQueryService
    {
        public ColumnSchemaUpdatesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        public async Task<IEnumerable<SchemaUpdates>> GetSchemaUpdatesById(int id, OffsetLimitParameters? parameters = null, CancellationToken ct = default)
        {
            // This query is not awaited and stays an IQueryable, so EF Core folds it into the next
            // query as a subquery instead of loading the ids first.
            var schemaUpdateIds = RepositoryContext.ColumnsChanges
                .Where(x => x.ColumnId == id)
                .Select(x => x.UpdateId);

            // Contains returns an update only once even when several change rows for the column
            // point to it. Ordering comes before LimitAndOffset, so each page is a slice of the
            // newest-first list.
            return await RepositoryContext.SchemaUpdates
                .Where(x => schemaUpdateIds.Contains(x.UpdateId))
                .OrderByDescending(x => x.CreationDate)
                .LimitAndOffset(parameters)
                .ToListAsync(ct);
        }
    }
}
