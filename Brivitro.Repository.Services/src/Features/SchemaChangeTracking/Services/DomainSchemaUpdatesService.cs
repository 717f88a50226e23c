/*
 * Specializes the container schema updates service for domains. It passes the domain update query,
 * the table, procedure and report count queries, and the domain nested-container service to
 * ContainerSchemaUpdatesService, which supplies GetSchemaUpdates.
 */
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class DomainSchemaUpdatesService : ContainerSchemaUpdatesService, IDomainSchemaUpdatesService
{
    public DomainSchemaUpdatesService(
        IDomainSchemaUpdatesQueryService schemaUpdatesQueryService,
        IDomainTableChangesCountQueryService tableChangesCountQueryService,
        IDomainProcedureChangesCountQueryService procedureChangesCountQueryService,
        IDomainReportChangesCountQueryService areaReportChangesCountQueryService,
        IDomainNestedContainersService areaNestedContainersService)
        : base(
            schemaUpdatesQueryService,
            tableChangesCountQueryService,
            procedureChangesCountQueryService,
            areaReportChangesCountQueryService,
            areaNestedContainersService)
    {
    }
}
