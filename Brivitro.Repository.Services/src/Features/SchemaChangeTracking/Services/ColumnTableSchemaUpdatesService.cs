/*
 * Schema-update history for table columns reuses ObjectSchemaUpdatesService with the column update
 * query service and a table-column change-count service, and defines nothing else.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.DTO;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;
using Brivitro.Repository.Services.Parameters;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ColumnTableSchemaUpdatesService : ObjectSchemaUpdatesService, IColumnTableSchemaUpdatesService
{
    /// <summary>
    /// Its only difference from ColumnReportSchemaUpdatesService is the count service type passed
    /// to the base.
    /// </summary>
    public ColumnTableSchemaUpdatesService(IColumnSchemaUpdatesQueryService schemaUpdatesQueryService,
        IColumnTableChangesCountQueryService objectChangesCountQueryService) : base(schemaUpdatesQueryService,
        objectChangesCountQueryService)
    {
    }
}
