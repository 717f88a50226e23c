using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Shared.Enums;
using Sieve.Models;

namespace Brivitro.Persistence.Features.Bookmarks;

/// <summary>
/// Bookmarks are keyed by object type string and object id.
/// </summary>
public interface IBookmarksRepository
{
    Task AddAsync(Brivitro.Repository.EntityFrameworkModel.Models.Bookmarks bookmark);
    /// <summary>
    /// Use the same Sieve model for this and GetBookmarkAssetCount so the total matches the page.
    /// </summary>
    Task<IReadOnlyList<BaseAssetModel>> GetBookmarkAssets(SieveModel sieveModel,
        CancellationToken cancellationToken = default(CancellationToken));
    Task<int> GetBookmarkAssetCount(SieveModel sieveModel, CancellationToken cancellationToken);
    /// <summary>
    /// Returns the number of removed bookmarks; zero if none matched.
    /// </summary>
    Task<int> DeleteAsync(string objectType, int objectId, CancellationToken cancellationToken = default(CancellationToken));
    Task<bool> ExistAsync(string objectType, int objectId, CancellationToken cancellationToken = default(CancellationToken));
    /// <summary>
    /// Removes bookmarks of many objects of one type at once, for example after those objects are
    /// deleted.
    /// </summary>
    Task BulkDeleteBookmarks(IEnumerable<int> objectIds, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken);
}
