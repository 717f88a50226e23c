/*
 * Reads, for a set of update ids, the operation and update id of procedure change rows. It
 * projects just those two values instead of whole rows and reads them asynchronously as an
 * untracked list.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes
{
	public class DatabaseProcedureChangesCountQueryService : BaseService, IDatabaseProcedureChangesCountQueryService
	{
		public DatabaseProcedureChangesCountQueryService(RepositoryDbContext repositoryContext)
			: base(repositoryContext)
		{
		}

		public Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates, int objectId, CancellationToken ct)
		{
			// The update id list becomes a membership test in SQL, with the nullable UpdateId read
			// through Value inside the translated expression. An empty schemaUpdates matches
			// nothing and yields an empty list, and ct is passed to the read.
			return RepositoryContext.ProceduresChanges.AsNoTracking()
				.Where(x => schemaUpdates.Contains(x.UpdateId.Value))
				.Select(x => new SCTOperation { Operation = x.Operation, UpdateId = x.UpdateId })
				.ToListAsync(ct);
		}
	}
}
