/*
 * Shared base for reading report changes within a container. The injected filter service supplies
 * the report changes that belong to a container and its areas. The change rows of those reports in
 * the requested updates are then returned as operation and update id pairs. Subclasses only differ
 * in the filter service they pass in.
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
	public abstract class ContainerReportChangesCountQueryService : BaseService
	{
		private readonly IContainerReportChangesQueryService containerReportChangesFilterService;

		protected ContainerReportChangesCountQueryService(RepositoryDbContext repositoryContext,
			IContainerReportChangesQueryService containerReportChangesFilterService) : base(repositoryContext)
		{
			this.containerReportChangesFilterService = containerReportChangesFilterService;
		}
		public Task<List<SCTOperation>> GetObjectChangesCounts(IEnumerable<int> schemaUpdates,
			int containerId,
			int[] areaIds, CancellationToken ct)
		{
			// The filter service interprets containerId and areaIds. Only the ReportId of each row
			// it yields is used to pick report changes below.
			var reportIds = containerReportChangesFilterService.GetReportChanges(containerId, areaIds).Select(x => x.ReportId);

			// Both conditions must hold: the update is in schemaUpdates and the report came from
			// the filter. An empty update set or no filtered reports gives an empty list.
			return RepositoryContext.ReportsChanges.AsNoTracking()
				.Where(x => schemaUpdates.Contains(x.UpdateId.Value) && reportIds.Contains(x.ReportId))
				.Select(x => new SCTOperation { Operation = x.Operation, UpdateId = x.UpdateId }).ToListAsync(ct);
		}
	}
}
