/*
 * Ties the shared container schema-updates query logic to areas. The constructor passes the
 * database context and the area-specific table, procedure and report change query services to
 * ContainerSchemaUpdatesQueryService, which does all the querying.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries.Changes.Containers;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries;

public class AreaSchemaUpdatesQueryService : ContainerSchemaUpdatesQueryService, IAreaSchemaUpdatesQueryService
{
    /// <summary>
    /// Adds no logic of its own. The three change services go to the base constructor in table,
    /// procedure, report order.
    /// </summary>
    public AreaSchemaUpdatesQueryService(
        RepositoryDbContext repositoryContext,
        IAreaTableChangesQueryService areaTableChangesFilterService,
        IAreaProcedureChangesQueryService areaProcedureChangeFilterService,
        IAreaReportChangesQueryService areaReportChangesFilterService)
        : base(repositoryContext, areaTableChangesFilterService, areaProcedureChangeFilterService, areaReportChangesFilterService)
    {
    }
}
