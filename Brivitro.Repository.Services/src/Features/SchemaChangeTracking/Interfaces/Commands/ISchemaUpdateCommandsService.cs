namespace Brivitro.Repository.Services.Features.SchemaChangeTracking.Interfaces.Commands;

/// <summary>
/// Edits a schema update run itself (not one of its object changes).
/// </summary>
public interface ISchemaUpdateCommandsService
{
    /// <summary>Sets the update's description and returns the stored text.</summary>
    Task<string> UpdateDescription(int id, string description);
}
