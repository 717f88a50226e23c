/*
 * Lists a database's schema updates, newest first and paged. It can keep only the updates that
 * recorded at least one table, column, trigger, procedure or parameter change. That filter is
 * built as an expression, so EF Core translates it into the same SQL query.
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
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries
{
    public class DatabaseSchemaUpdatesQueryService : BaseSchemaUpdatesQueryService, IDatabaseSchemaUpdatesQueryService
    {
        public DatabaseSchemaUpdatesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        /// <summary>
        /// Does the same lookup as the base class but without tracking, and returns null when no
        /// update has the id.
        /// </summary>
        public async Task<SchemaUpdates> GetSchemaUpdate(int id) =>
            await RepositoryContext.SchemaUpdates
                .AsNoTracking()
                .Where(x => x.UpdateId == id)
                .FirstOrDefaultAsync();

        public async Task<IEnumerable<SchemaUpdates>> GetSchemaUpdatesById(int id, bool withChangesOnly, OffsetLimitParameters parameters, CancellationToken ct = default)
        {
            return await RepositoryContext.SchemaUpdates
                .AsNoTracking()
                .Where(x => x.DatabaseId == id)
                .Where(FilterByChanges(withChangesOnly))
                .OrderByDescending(x => x.CreationDate)
                .LimitAndOffset(parameters)
                .ToListAsync(ct);
        }

        /// <summary>
        /// The method returns an expression and not a delegate, so EF Core can translate the filter
        /// to SQL. When withChangesOnly is false, the always-true form leaves the results
        /// unchanged.
        /// </summary>
        private Expression<Func<SchemaUpdates, bool>> FilterByChanges(bool withChangesOnly)
        {
            if (!withChangesOnly)
            {
                return schemaUpdate => true;
            }
            // Adds up the change counts for this update across the five change tables. For
            // example, counts of 0, 2, 0, 0, 0 sum to 2, so the update is kept, and all zeros drop
            // it.
            return schemaUpdate =>
                RepositoryContext.TablesChanges.Count(y => y.UpdateId == schemaUpdate.UpdateId)
                + RepositoryContext.ColumnsChanges.Count(y => y.UpdateId == schemaUpdate.UpdateId)
                + RepositoryContext.TriggersChanges.Count(y => y.UpdateId == schemaUpdate.UpdateId)
                + RepositoryContext.ProceduresChanges.Count(y => y.UpdateId == schemaUpdate.UpdateId)
                + RepositoryContext.ParametersChanges.Count(y => y.UpdateId == schemaUpdate.UpdateId) > 0;
        }
    }
}
