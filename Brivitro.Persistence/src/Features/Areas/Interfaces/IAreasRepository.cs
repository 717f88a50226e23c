using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Public.Models.Public.v1.Features.CustomFields;
using Brivitro.Public.Models.Public.v1.Features.Areas;
using Brivitro.Public.Models.Public.v1.Features.LinkedObjects;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Areas.Interfaces;

public interface IAreasRepository
{
    /// <summary>
    /// Attaches an existing area to the context so later changes are tracked without loading it
    /// first.
    /// </summary>
    void Attach(Repository.EntityFrameworkModel.Models.Areas area);
    Task<SimpleAreaResponse> GetSimpleAreaByIdAsync(int areaId, CancellationToken cancellationToken = default(CancellationToken));
    Task<DetailedAreaResponse> GetDetailedAreaByIdAsync(int areaId, CancellationToken cancellationToken = default(CancellationToken));
    /// <summary>
    /// Query parameters control filtering and paging of the linked objects returned.
    /// </summary>
    Task<IEnumerable<LinkedObjectResponse>> GetLinkedObjectsAsync(int areaId, LinkedObjectsQueryParameters linkedObjectsQueryParameters,
        CancellationToken cancellationToken = default(CancellationToken));
    Task<bool> ExistsAsync(int areaId, CancellationToken cancellationToken = default(CancellationToken));
    Task<CustomFieldCollection> GetCustomFieldsAsync(int areaId, CancellationToken cancellationToken = default(CancellationToken));
    /// <summary>
    /// Replaces the custom field values of the area with the given list.
    /// </summary>
    Task PutCustomFieldsAsync(int areaId, IReadOnlyList<CustomFieldInfo> customFieldInfos, CancellationToken cancellationToken = default(CancellationToken));
    /// <summary>
    /// Matches areas whose workflow status is any of the given ids, within one domain type.
    /// </summary>
    Task<IEnumerable<Repository.EntityFrameworkModel.Models.Areas>> GetByWorkflowStatusIdsAndDomainType(IList<int> workflowStatusId, DomainType.DomainTypeEnum domainType, CancellationToken cancellationToken = default);
    Task<List<int>> GetAreaIdsByDomainId(int domainId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Direct children only; GetNestedAreaIdsAsync returns the whole subtree.
    /// </summary>
    Task<List<int>> GetChildAreaIdsByAreaId(int areaId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Bulk delete may run straight against the database and bypass the tracked context.
    /// </summary>
    Task BulkDeleteAreas(IEnumerable<int> areaIds, CancellationToken cancellationToken);
    /// <summary>
    /// Loads parent and domain navigation properties along with the area.
    /// </summary>
    Task<Repository.EntityFrameworkModel.Models.Areas> GetWithParentAndDomainByIdAsync(int areaId, CancellationToken cancellationToken = default);
    Task<IList<int>> GetNestedAreaIdsAsync(int areaId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns the types of databases linked to any of the given areas.
    /// </summary>
    Task<IList<string>> GetLinkedDatabasesTypes(IEnumerable<int> areaIds, CancellationToken cancellationToken = default);
}
