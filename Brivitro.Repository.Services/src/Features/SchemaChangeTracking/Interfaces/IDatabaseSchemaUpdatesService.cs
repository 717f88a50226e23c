namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IBasicDatabaseSchemaUpdatesService for databases, so each kind gets its own registration.
/// </summary>
public interface IDatabaseSchemaUpdatesService : IBasicDatabaseSchemaUpdatesService
{
}
