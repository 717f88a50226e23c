using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Sieve.Models;

namespace Brivitro.Persistence.Features.Children;

/// <summary>
/// Children of a parent asset, found by parent id and type name.
/// </summary>
public interface IChildrenCompositeRepository
{
    /// <summary>
    /// Children list and count must take the same Sieve model, or paging totals will not match the
    /// rows.
    /// </summary>
    Task<List<BaseAssetModelWithDescription>> GetChildrenListByIdAndTypeAsync(int parentId, string parentType, SieveModel sieveModel, CancellationToken cancellationToken = default);
    Task<int> GetChildrenListCountByIdAndTypeAsync(int parentId, string parentType, SieveModel sieveModel, CancellationToken cancellationToken = default);
}
