/*
 * Lists assets linked to domains and areas. Get and Count share a GetLinkedAssetsQuery, so rows
 * and total can come from one query object. The domain and area members mirror each other.
 * Importants come back grouped in a dictionary keyed by ObjectLinkDTO. Asset types come back as
 * LinkQueryModel rows with counts, and the sort flag controls ordering. Both the importants and
 * type-count members take nested area ids.
 */
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.Repository.Services.Features.LinkedAssets.DTO;
using Brivitro.Repository.Services.Features.LinkedAssets.Models;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.LinkedAssets.Interfaces
{
    public interface ILinkedAssetsService
    {
        Task<IEnumerable<LinkedAssetDTO>> Get(GetLinkedAssetsQuery query, CancellationToken ct);
        Task<int> Count(GetLinkedAssetsQuery query, CancellationToken ct);
        Task<Dictionary<ObjectLinkDTO, IEnumerable<LinkedAssetDTO>>> GetImportantsForDomain(int domainId, IEnumerable<int> nestedAreaIds, CancellationToken ct);
        Task<Dictionary<ObjectLinkDTO, IEnumerable<LinkedAssetDTO>>> GetImportantsForArea(int areaId, IEnumerable<int> nestedAreaIds, CancellationToken ct);
        Task<List<LinkQueryModel>> GetAssetTypesWithCountsForDomain(int domainId, IEnumerable<int> nestedAreaIds, bool sort, CancellationToken ct);
        Task<List<LinkQueryModel>> GetAssetTypesWithCountsForArea(int areaId, IEnumerable<int> nestedAreaIds, bool sort, CancellationToken ct);
        /// <summary>
        /// Container links take only the domain or area id, without nested area ids.
        /// </summary>
        Task<List<ContainerLink>> GetDomainContainerLinks(int domainId, CancellationToken ct);
        Task<List<ContainerLink>> GetAreaContainerLinks(int areaId, CancellationToken ct);
    }
}
