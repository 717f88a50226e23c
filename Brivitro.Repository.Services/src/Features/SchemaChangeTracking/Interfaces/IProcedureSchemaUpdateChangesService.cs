namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces;

/// <summary>
/// IObjectChangesService for procedures, so each kind gets its own registration.
/// </summary>
public interface IProcedureSchemaUpdateChangesService : IObjectChangesService
{
}
