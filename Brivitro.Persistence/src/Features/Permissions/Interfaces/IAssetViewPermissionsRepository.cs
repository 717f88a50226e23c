/*
 * A single check keyed by asset id, inherited by the area, data source and domain permission
 * contracts.
 */
namespace Brivitro.Persistence.Features.Permissions.Interfaces;

public interface IAssetViewPermissionsRepository
{
    Task<bool> HasItselfOrAnyChildrenDocumentationViewAsync(int assetId, CancellationToken cancellationToken = default);
}
