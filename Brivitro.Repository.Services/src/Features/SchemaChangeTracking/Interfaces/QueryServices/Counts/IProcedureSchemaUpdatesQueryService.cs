namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IObjectSchemaUpdatesQueryService for procedure objects, so each kind gets its own registration.
/// </summary>
public interface IProcedureSchemaUpdatesQueryService : IObjectSchemaUpdatesQueryService
{
}
