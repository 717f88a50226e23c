/*
 * Reads the untracked table change rows of one update. When a table id is given, the rows are
 * narrowed to that table.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
    public class TableChangesQueryService : BaseService, ITableChangesQueryService
    {
        public TableChangesQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        public Task<List<TablesChanges>> GetTableChanges(int updateId, int? processedTableId = null)
        {
            var tableChanges = RepositoryContext.TablesChanges
                .AsNoTracking()
                .Where(x => x.UpdateId == updateId);

            // A null processedTableId returns every table change of the update. A value such as 8
            // keeps only rows whose TableId equals 8.
            if (processedTableId.HasValue)
            {
                tableChanges = tableChanges
                    .Where(x => x.TableId == processedTableId);
            }

            // The query executes at this call, with no cancellation token.
            return tableChanges.ToListAsync();
        }
    }
}
