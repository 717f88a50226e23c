/*
 * Specializes the shared procedure change counting for domains. The domain procedure filter passed
 * to the base constructor is the only difference from the area version.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Counts.Containers
{
	public class DomainProcedureChangesCountQueryService : ContainerProcedureChangesCountQueryService,
		IDomainProcedureChangesCountQueryService
	{
		public DomainProcedureChangesCountQueryService(RepositoryDbContext repositoryContext,
			IDomainProcedureChangesQueryService procedureChangesFilterService) : base(repositoryContext,
			procedureChangesFilterService)
		{
		}
	}
}
