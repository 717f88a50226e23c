namespace Brivitro.Persistence.Features.Workflows.Interfaces;

/// <summary>
/// Represents a request for assets that are in a specific workflow status.
/// </summary>
public interface IAssetInStatusRequest
{
    /// <summary>
    /// Gets the object type of the asset.
    /// </summary>
    string ObjectType { get; init; }

    /// <summary>
    /// Gets the workflow status ID of the asset.
    /// </summary>
    int StatusId { get; init; }
    
    /// <summary>
    /// Gets the object subtype of the asset.
    /// </summary>
    string? ObjectSubtype { get; init; }
}
