/*
 * Report flavour of the per-object update list, wiring the report update query and the report
 * change-count query into ObjectSchemaUpdatesService, which performs the loading, counting and
 * mapping.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ReportSchemaUpdatesService : ObjectSchemaUpdatesService, IReportSchemaUpdatesService
{
    public ReportSchemaUpdatesService(
        IReportSchemaUpdatesQueryService reportSchemaUpdatesQueryService,
        IReportChangesCountQueryService objectChangesCountQueryService) : base(reportSchemaUpdatesQueryService, objectChangesCountQueryService)
    {
    }
}
