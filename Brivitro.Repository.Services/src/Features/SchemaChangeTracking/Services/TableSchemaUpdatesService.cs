/*
 * Table flavour of the per-object update list: it passes the table update query and the table
 * change-count query to ObjectSchemaUpdatesService, which does the loading and counting.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class TableSchemaUpdatesService : ObjectSchemaUpdatesService, ITableSchemaUpdatesService
{
    public TableSchemaUpdatesService(
        ITableSchemaUpdatesQueryService schemaUpdatesQueryService,
        ITableChangesCountQueryService objectChangesCountQueryService) : base(schemaUpdatesQueryService, objectChangesCountQueryService)
    {
    }
}
