/*
 * Reporting flavour of the database-wide update list: it passes the database schema update query
 * to BasicDatabaseSchemaUpdatesService, along with an array of two count services, table counts
 * first and report counts second.
 */
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;
using Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Services;

public class ReportingSchemaUpdatesService : BasicDatabaseSchemaUpdatesService, IReportingSchemaUpdatesService
{
    public ReportingSchemaUpdatesService(
        IDatabaseSchemaUpdatesQueryService schemaUpdatesQueryService,
        IDatabaseTableChangesCountQueryService databaseTableChangesCountQueryService,
        IDatabaseReportChangesCountQueryService databaseReportChangesCountQueryService)
        : base(schemaUpdatesQueryService, new IObjectChangesCountQueryService[] { databaseTableChangesCountQueryService, databaseReportChangesCountQueryService })
    {
    }
}
