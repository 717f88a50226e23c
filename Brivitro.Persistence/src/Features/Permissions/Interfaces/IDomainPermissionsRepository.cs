/*
 * Extends the asset view check with domain permission lookups for the current user, by one id or
 * many, and a domain's full permission collection.
 */
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Permissions.Interfaces;

public interface IDomainPermissionsRepository : IAssetViewPermissionsRepository
{
    /// <summary>
    /// Keyed by DomainTypeEnum, not by a domain id, and the only method here besides the inherited
    /// one that takes a token.
    /// </summary>
    Task<bool> HasItselfOrAnyChildrenDocumentationEditAsync(DomainTypeEnum domainType, CancellationToken cancellationToken = default);
    Task<PermissionObject> GetDomainPermissionsByCurrentUserIdAsync(int domainId);
    Task<IEnumerable<PermissionObject>> GetDomainPermissionsCollectionAsync(int domainId);
    Task<IEnumerable<PermissionsObjectFullModel>> GetDomainsPermissionsByCurrentUserIdAsync(IEnumerable<int> domainIds);
}
