/*
 * Provides the database-wide schema updates service by passing the update query and the table and
 * procedure change count queries to the base class.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class DatabaseSchemaUpdatesService : BasicDatabaseSchemaUpdatesService, IDatabaseSchemaUpdatesService
{
    public DatabaseSchemaUpdatesService(
        IDatabaseSchemaUpdatesQueryService schemaUpdatesQueryService,
        IDatabaseTableChangesCountQueryService databaseTableChangesCountQueryService,
        IDatabaseProcedureChangesCountQueryService databaseProcedureChangesCountQueryService)
        : base(schemaUpdatesQueryService, new IObjectChangesCountQueryService[]
        {
            databaseTableChangesCountQueryService,
            databaseProcedureChangesCountQueryService
        })
    {
    }
}
