/*
 * Declares data access for domain entities on top of the shared asset repository and the generic
 * repository for the Domains entity model. Every domain is addressed by an integer id. Reads
 * return either public response models (simple domains, areas, linked objects, custom fields) or
 * Domains entities. Writes cover attaching, storing custom fields and bulk deletion. Nine of the
 * eleven members let callers omit the cancellation token.
 */
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using Brivitro.Persistence.Features.Base;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Domains.Interfaces;

/// <summary>
/// The entity type is written fully qualified because inside this namespace the plain name Domains
/// resolves to the enclosing Brivitro.Persistence.Features.Domains namespace, not the model type.
/// </summary>
public interface IDomainsRepository : IAssetRepository, IRepository<Brivitro.Repository.EntityFrameworkModel.Models.Domains>
{
    Task<IEnumerable<SimpleDomainResponse>> GetSimpleListAsync(DomainQueryParameters queryParameters, CancellationToken cancellationToken = default);

    /// <summary>
    /// Synchronous and returns nothing, unlike every other member here.
    /// </summary>
    void Attach(Brivitro.Repository.EntityFrameworkModel.Models.Domains domain);

    Task<IEnumerable<SimpleAreaResponse>> GetSimpleAreaListAsync(int domainId, CancellationToken cancellationToken = default);
    Task<IEnumerable<LinkedObjectResponse>> GetLinkedObjectsByIdAsync(int domainId, LinkedObjectsQueryParameters queryParameters, CancellationToken cancellationToken = default);
    Task<bool> ExistsAsync(int domainId, CancellationToken cancellationToken = default);
    Task<CustomFieldCollection> GetCustomFieldsAsync(int domainId, CancellationToken cancellationToken = default);
    Task PutCustomFieldsAsync(int domainId, IReadOnlyList<CustomFieldInfo> customFieldInfos, CancellationToken cancellationToken = default);
    /// <summary>
    /// DomainTypeEnum comes in through the using static directive on DomainType at the top of the
    /// file.
    /// </summary>
    Task<IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Domains>> GetByWorkflowStatusIdsAndType(List<int> workflowStatusIds, DomainTypeEnum domainType, CancellationToken cancellationToken = default);
    /// <summary>
    /// The only async member whose cancellation token has no default, so every caller must pass
    /// one.
    /// </summary>
    Task BulkDeleteDomains(IEnumerable<int> domainIds, CancellationToken cancellationToken);
    Task<IList<int>> GetNestedAreaIdsAsync(int domainId, CancellationToken cancellationToken = default);
    Task<IList<string>> GetLinkedDatabasesTypes(int domainId, CancellationToken cancellationToken = default);
}
