namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IBasicDatabaseSchemaUpdatesService for reporting sources, so each kind gets its own registration.
/// </summary>
public interface IReportingSchemaUpdatesService : IBasicDatabaseSchemaUpdatesService
{
}
