using Brivitro.Persistence.Features.PortalActivity.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.Persistence.Features.Workflows.Interfaces;

/// <summary>
/// Reads and deletes workflow status history.
/// </summary>
public interface IWorkflowHistoryStatusesRepository
{
    /// <summary>
    /// Gets all assets that were newly published.
    /// </summary>
    /// <param name="sieveModel">The Sieve model containing query parameters.</param>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <returns>A list of newly published assets.</returns>
    Task<IReadOnlyList<PortalActivityAsset>> GetNewlyPublishedAssets(
        global::Sieve.Models.SieveModel sieveModel,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets the count of all assets that were newly published.
    /// </summary>
    /// <param name="sieveModel">The Sieve model containing query parameters.</param>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <returns>A count of newly published assets.</returns>
    Task<int> GetNewlyPublishedAssetCount(
        global::Sieve.Models.SieveModel sieveModel,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Gets all newly publish filter options.
    /// </summary>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    /// <returns>A collection of filter options.</returns>
    Task<IReadOnlyList<string>> GetNewlyPublishedAvailableFilters(CancellationToken cancellationToken = default);

    /// <summary>
    /// Deletes all workflow status history records associated with a specific object type and its identifiers.
    /// </summary>
    /// <param name="objectIds">The collection of object identifiers.</param>
    /// <param name="objectType">The type of the objects.</param>
    /// <param name="cancellationToken">A token to observe while waiting for the task to complete.</param>
    /// <returns>A task that represents the asynchronous operation.</returns>
    Task DeleteWorkflowStatusHistory(
        IEnumerable<int> objectIds,
        SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken cancellationToken);
}
