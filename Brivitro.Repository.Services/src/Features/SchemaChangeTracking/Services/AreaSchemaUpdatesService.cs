/*
 * Binds the area schema-update query service, the area table, procedure and report change-count
 * query services and the area nested-containers service to ContainerSchemaUpdatesService, and adds
 * no behaviour of its own.
 */
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class AreaSchemaUpdatesService : ContainerSchemaUpdatesService, IAreaSchemaUpdatesService
{
    /// <summary>
    /// All five dependencies pass straight to the base constructor, in the order it declares them.
    /// </summary>
    public AreaSchemaUpdatesService(IAreaSchemaUpdatesQueryService schemaUpdatesQueryService,
        IAreaTableChangesCountQueryService tableChangesCountQueryService,
        IAreaProcedureChangesCountQueryService procedureChangesCountQueryService,
        IAreaReportChangesCountQueryService areaReportChangesCountQueryService,
        IAreaNestedContainersService areaNestedContainersService) : base(schemaUpdatesQueryService,
        tableChangesCountQueryService,
        procedureChangesCountQueryService, areaReportChangesCountQueryService, areaNestedContainersService)
    {
    }
}
