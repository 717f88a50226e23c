/*
 * Reads operation and update id pairs of table change rows for the tables linked to a trigger
 * through its trigger change rows. The rows are limited to a set of updates and returned as an
 * untracked list read asynchronously.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Counts
{
	public class TriggerTableChangesCountQueryService : BaseService, ITriggerTableChangesCountQueryService
	{
		public TriggerTableChangesCountQueryService(RepositoryDbContext repositoryContext)
			: base(repositoryContext)
		{
		}

		public Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates, int objectId, CancellationToken ct)
		{
			// Tables are found through this trigger's change rows in any update. A table reached
			// by several trigger changes is still matched only once per table change row, because
			// the ids feed a membership test, and only the table changes are restricted to
			// schemaUpdates.
			var tableIds = RepositoryContext.TriggersChanges.Where(x => x.TriggerId == objectId).Select(x => x.TableId);

			return RepositoryContext.TablesChanges.AsNoTracking()
				.Where(x => schemaUpdates.Contains(x.UpdateId.Value) && tableIds.Contains(x.TableId))
				.Select(x => new SCTOperation { Operation = x.Operation, UpdateId = x.UpdateId }).ToListAsync(ct);
		}
	}
}
