/*
 * Specializes the shared procedure change counting for areas. Its inherited logic is unchanged,
 * and only the injected area procedure filter decides which procedures count, since it is what
 * reaches the base constructor.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Counts.Containers
{
	public class AreaProcedureChangesCountQueryService : ContainerProcedureChangesCountQueryService,
		IAreaProcedureChangesCountQueryService
	{
		public AreaProcedureChangesCountQueryService(RepositoryDbContext repositoryContext,
			IAreaProcedureChangesQueryService areaProcedureChangesFilterService) : base(repositoryContext,
			areaProcedureChangesFilterService)
		{
		}
	}
}
