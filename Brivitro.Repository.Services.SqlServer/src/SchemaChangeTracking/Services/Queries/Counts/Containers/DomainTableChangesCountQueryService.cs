/*
 * Specializes the shared table change counting for domains. The domain table filter handed to the
 * base constructor alone decides which tables are included.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Counts.Containers
{
	public class DomainTableChangesCountQueryService : ContainerTableChangesCountQueryService,
		IDomainTableChangesCountQueryService
	{
		public DomainTableChangesCountQueryService(RepositoryDbContext repositoryContext,
			IDomainTableChangesQueryService tableChangesFilterService) : base(repositoryContext,
			tableChangesFilterService)
		{
		}
	}
}
