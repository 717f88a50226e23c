using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using StewardHubQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Persistence.Features.Workflows.Interfaces;

/// <summary>
/// Builds composable queries for assets in workflow statuses. Results are IQueryable, so execution
/// happens when the caller enumerates them.
/// </summary>
public interface IWorkflowAssetQueryService
{
    /// <summary>
    /// Gets an IQueryable of asset in a specific workflow status.
    /// </summary>
    /// <param name="query">The query containing filtering criteria.</param>
    /// <param name="cfFieldNames">The fields for the custom fields, which needs to retrieved in the response.</param>
    /// <param name="ct">Cancellation token.</param>
    /// <returns>IQueryable of assets with their status information.</returns>
    Task<IQueryable<StewardHubQueryMappings.AssetInStatusQueryModel>> GetAssetInStatusQuery(
        IAssetInStatusRequest query,
        IEnumerable<string> cfFieldNames,
        CancellationToken ct = default);

    /// <summary>
    /// Gets an IQueryable of asset in a specific workflow status.
    /// </summary>
    /// <param name="query">The query containing filtering criteria.</param>
    /// <returns>IQueryable of assets with their status information.</returns>
    IQueryable<int> GetAssetIdsInStatusQuery(
        IAssetInStatusRequest query);

    /// <summary>
    /// Gets asset in status query for specific assets with custom fields.
    /// </summary>
    /// <param name="query">The query containing filtering criteria.</param>
    /// <param name="assetIds">Assets IDs.</param>
    /// <param name="cfFieldNames">The fields for the custom fields, which needs to retrieved in the response.</param>
    /// <returns>Enumerable of assets with their status information and custom fields.</returns>
    IQueryable<StewardHubQueryMappings.AssetInStatusQueryModel> GetAssetCFInStatusQuery(
        IAssetInStatusRequest query,
        IEnumerable<int> assetIds,
        IEnumerable<string> cfFieldNames);

    /// <summary>
    /// Gets an IQueryable of role IDs.
    /// </summary>
    /// <param name="roleIds">Roles IDs which needs to be matched.</param>
    /// <param name="objectSubtype">Object Subtype which needs to be matched.</param>
    /// <returns>IQueryable of roles.</returns>
    IQueryable<StewardHubQueryMappings.UserAssetQueryModel> GetUserAssetRoles(
        IEnumerable<int> roleIds,
        string? objectSubtype = null);
    
    /// <summary>
    /// Gets assets that are available to be moved to a specific workflow status.
    /// </summary>
    /// <param name="query">Request.</param>
    /// <param name="cfFieldNames">Enumerable of CFs to livelink.</param>
    /// <returns>IQueryable of possible status Assets.</returns>
    IQueryable<StewardHubQueryMappings.AssetInStatusQueryModel> GetAssetAvailableForStatusQuery(
        GetWorkflowStatusQuery query,
        IEnumerable<string> cfFieldNames);
}
