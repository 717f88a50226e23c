/*
 * Shared base for reading table changes within a container. An injected filter service gives the
 * table changes of a container and its areas. The change rows of those tables in the listed
 * updates are read as operation and update id pairs. Derived classes only decide which filter
 * service is supplied.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Counts.Containers
{
	public abstract class ContainerTableChangesCountQueryService : BaseService
	{
		private readonly IContainerTableChangesQueryService containerTableChangesFilterService;
		protected ContainerTableChangesCountQueryService(RepositoryDbContext repositoryContext,
			IContainerTableChangesQueryService containerTableChangesFilterService) : base(repositoryContext)
		{
			this.containerTableChangesFilterService = containerTableChangesFilterService;
		}
		public Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates,
			int containerId, int[] areaIds,
			CancellationToken ct)
		{
			// containerId and areaIds are forwarded to the filter service as given. From its rows
			// only TableId is kept for the membership test below.
			var tableIds = containerTableChangesFilterService.GetTableChanges(containerId, areaIds).Select(x => x.TableId);

			// A table change row is returned when its update is in schemaUpdates and its table is
			// among the filtered ids. The read is asynchronous and honours ct.
			return RepositoryContext.TablesChanges.AsNoTracking()
				.Where(x => schemaUpdates.Contains(x.UpdateId.Value) && tableIds.Contains(x.TableId))
				.Select(x => new SCTOperation { Operation = x.Operation, UpdateId = x.UpdateId }).ToListAsync(ct);
		}
	}
}
