using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Workflows.Interfaces;

/// <summary>
/// Resolves the workflow status of one asset.
/// </summary>
public interface IAssetWorkflowStatusesCompositeRepository
{
    /// <summary>
    /// Get the ID of the workflow status for a given asset based on its object type and ID.
    /// </summary>
    /// <param name="objectType">Object type enum.</param>
    /// <param name="objectId">Object ID.</param>
    /// <param name="cancellationToken">Cancellation token.</param>
    Task<int> GetAssetWorkflowStatusId(SharedObjectTypeEnum.ObjectType objectType, int objectId,
        CancellationToken cancellationToken = default);
}
