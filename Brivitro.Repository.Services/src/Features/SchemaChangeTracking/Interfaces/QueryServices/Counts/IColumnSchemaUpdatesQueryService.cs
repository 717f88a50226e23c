namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.QueryServices.Counts;

/// <summary>
/// IObjectSchemaUpdatesQueryService for column objects, so each kind gets its own registration.
/// </summary>
public interface IColumnSchemaUpdatesQueryService : IObjectSchemaUpdatesQueryService
{
}
