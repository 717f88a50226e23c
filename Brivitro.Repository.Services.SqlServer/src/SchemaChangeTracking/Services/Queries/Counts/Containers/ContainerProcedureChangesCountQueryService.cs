/*
 * Shared base for reading procedure changes within a container. An injected filter service yields
 * the procedure changes that belong to a container and its areas. Those procedures' change rows in
 * the chosen updates are then read as operation and update id pairs. Subclasses only choose which
 * filter service is injected, so area and domain scopes reuse the same query.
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
	public abstract class ContainerProcedureChangesCountQueryService : BaseService
	{
		private readonly IContainerProcedureChangesQueryService containerProcedureChangesFilterService;

		protected ContainerProcedureChangesCountQueryService(RepositoryDbContext repositoryContext,
			IContainerProcedureChangesQueryService containerProcedureChangesFilterService) : base(repositoryContext)
		{
			this.containerProcedureChangesFilterService = containerProcedureChangesFilterService;
		}
		public Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates,
			int containerId, int[] areaIds, CancellationToken ct)
		{
			// containerId and areaIds go to the filter service unchanged, and it alone decides how
			// areas narrow the container. Only the ProcedureId of each returned row is kept.
			var procedureIds = containerProcedureChangesFilterService
				.GetProcedureChanges(containerId, areaIds).Select(x => x.ProcedureId);

			// A change row qualifies when its update is in schemaUpdates and its procedure is in
			// the filtered ids. Repeated ids are harmless because this is a membership test, so
			// each matching change row appears once.
			return RepositoryContext.ProceduresChanges.AsNoTracking()
				.Where(x => schemaUpdates.Contains(x.UpdateId.Value) && procedureIds.Contains(x.ProcedureId))
				.Select(x => new SCTOperation { Operation = x.Operation, UpdateId = x.UpdateId }).ToListAsync(ct);
		}
	}
}
