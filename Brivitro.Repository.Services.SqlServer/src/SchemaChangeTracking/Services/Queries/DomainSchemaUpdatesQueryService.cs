/*
 * Declares the domain variant of the container schema-updates query service. It adds no members of
 * its own. It only hands the context and three domain change query services, for tables,
 * procedures and reports, to ContainerSchemaUpdatesQueryService, where all the querying takes
 * place.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Changes.Containers;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Parameters;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.SchemaChangeTracking.Services.Queries;
public class DomainSchemaUpdatesQueryService : ContainerSchemaUpdatesQueryService, IDomainSchemaUpdatesQueryService
{
    /// <summary>
    /// The parameter names begin with area while their types are the domain interfaces; all four
    /// arguments go to the base unchanged.
    /// </summary>
    public DomainSchemaUpdatesQueryService(RepositoryDbContext repositoryContext, IDomainTableChangesQueryService areaTableChangesFilterService, IDomainProcedureChangesQueryService areaProcedureChangeFilterService, IDomainReportChangesQueryService areaReportChangesFilterService) :
        base(repositoryContext, areaTableChangesFilterService, areaProcedureChangeFilterService, areaReportChangesFilterService)
    {
    }
}
