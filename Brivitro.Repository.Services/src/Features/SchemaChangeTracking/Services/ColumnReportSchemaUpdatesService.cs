/*
 * Schema-update history for report columns reuses ObjectSchemaUpdatesService with the column
 * update query service and a report-column change-count service, and defines nothing else.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ColumnReportSchemaUpdatesService : ObjectSchemaUpdatesService, IColumnReportSchemaUpdatesService
{
    /// <summary>
    /// Its only difference from ColumnTableSchemaUpdatesService is the count service type passed to
    /// the base.
    /// </summary>
    public ColumnReportSchemaUpdatesService(IColumnSchemaUpdatesQueryService schemaUpdatesQueryService,
        IColumnReportChangesCountQueryService objectChangesCountQueryService) : base(schemaUpdatesQueryService,
        objectChangesCountQueryService)
    {
    }
}
