/*
 * Specializes the shared table change counting for areas. The area table filter passed to the base
 * constructor alone decides which tables' changes are read.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Counts.Containers
{
	public class AreaTableChangesCountQueryService : ContainerTableChangesCountQueryService, IAreaTableChangesCountQueryService
	{
		public AreaTableChangesCountQueryService(RepositoryDbContext repositoryContext,
			IAreaTableChangesQueryService areaTableChangesFilterService) : base(repositoryContext,
			areaTableChangesFilterService)
		{
		}
	}
}
