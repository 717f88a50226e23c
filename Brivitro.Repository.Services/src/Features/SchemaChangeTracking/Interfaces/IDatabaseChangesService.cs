namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IDatabaseObjectChangesService for database updates (tables and procedures), so each kind gets its own registration.
/// </summary>
public interface IDatabaseChangesService : IDatabaseObjectChangesService
{
}
