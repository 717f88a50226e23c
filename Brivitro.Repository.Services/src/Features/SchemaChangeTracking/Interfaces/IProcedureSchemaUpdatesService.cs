namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectSchemaUpdatesService for procedure objects, so each kind gets its own registration.
/// </summary>
public interface IProcedureSchemaUpdatesService : IObjectSchemaUpdatesService
{
}
