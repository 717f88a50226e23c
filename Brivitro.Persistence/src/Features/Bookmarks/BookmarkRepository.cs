/*
 * Reads and changes the current user's bookmarks through the Entity Framework context. Bookmark
 * listing and counting both start from one shared query that joins the user's bookmarks to the
 * composite asset query and yields assets, newest bookmark first. Sieve then narrows that query
 * before it runs. AddAsync only starts tracking the entity and does not call SaveChanges, while
 * the delete methods run ExecuteDeleteAsync straight against the database, bypassing the change
 * tracker.
 */
using Brivitro.Persistence.Features.Objects;
using Brivitro.Persistence.Features.Objects.Interfaces;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;
using System.Threading;

namespace Brivitro.Persistence.Features.Bookmarks;
using Bookmarks = Brivitro.Repository.EntityFrameworkModel.Models.Bookmarks;

internal class BookmarkRepository : IBookmarksRepository
{
    private readonly CustomRepositoryContext dbContext;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly IObjectsCompositeQueryProvider objectsCompositeQueryProvider;
    private readonly ISieveProcessor sieveProcessor;

    public BookmarkRepository(CustomRepositoryContext dbContext,
        IBaseCurrentUserService currentUserService,
        IObjectsCompositeQueryProvider objectsCompositeQueryProvider,
        ISieveProcessor sieveProcessor)
    {
        this.dbContext = dbContext;
        this.currentUserService = currentUserService;
        this.objectsCompositeQueryProvider = objectsCompositeQueryProvider;
        this.sieveProcessor = sieveProcessor;
    }

    public async Task AddAsync(Bookmarks bookmark)
    {
        await this.dbContext.Bookmarks.AddAsync(bookmark);
    }

    public async Task<IReadOnlyList<BaseAssetModel>> GetBookmarkAssets(SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var query = await this.GetBookmarkAssetsSource(cancellationToken);
        // Apply runs filtering, sorting and paging from the SieveModel, so one call returns a
        // single page of assets.
        var sortedFilteredQuery = this.sieveProcessor.Apply(sieveModel, query);

        return await sortedFilteredQuery.ToListAsync(cancellationToken);
    }

    public async Task<int> GetBookmarkAssetCount(SieveModel sieveModel, CancellationToken cancellationToken)
    {
        var query = await this.GetBookmarkAssetsSource(cancellationToken);
        // Only filtering is applied, so the count is the total across all pages, not the size of
        // one page.
        var filteredQuery = this.sieveProcessor.ApplyFiltering(sieveModel, query);
        return await filteredQuery.CountAsync(cancellationToken);
    }

    public Task<int> DeleteAsync(string objectType, int objectId, CancellationToken cancellationToken = default)
    {
        // Resolves to the number of rows removed, so 0 means the current user had no such
        // bookmark.
        return this.dbContext.Bookmarks.Where(bookmark =>
            bookmark.ObjectType == objectType
            && bookmark.ObjectId == objectId
            && bookmark.UserId == this.currentUserService.Id)
            .ExecuteDeleteAsync(cancellationToken);
    }

    public Task<bool> ExistAsync(string objectType, int objectId, CancellationToken cancellationToken = default)
    {
        return this.dbContext.Bookmarks.AnyAsync(bookmark =>
            bookmark.ObjectType == objectType
            && bookmark.ObjectId == objectId
            && bookmark.UserId == this.currentUserService.Id,
            cancellationToken);
    }

    /// <summary>
    /// Unlike DeleteAsync, this has no UserId condition, so it removes every user's bookmarks on
    /// the given objects.
    /// </summary>
    public async Task BulkDeleteBookmarks(IEnumerable<int> objectIds, SharedObjectTypeEnum.ObjectType objectType, CancellationToken cancellationToken)
    {
        // Bookmarks store the object type as a string, so the enum is converted before comparing.
        var typeString = SharedObjectTypeEnum.TypeToString(objectType);
        // Contains becomes an SQL IN list, and an empty objectIds matches and deletes nothing.
        var bookmarksToDelete = this.dbContext.Bookmarks.Where(link => link.ObjectType == typeString && objectIds.Contains(link.ObjectId));
        await bookmarksToDelete.ExecuteDeleteAsync(cancellationToken);
    }

    private async Task<IQueryable<BaseAssetModel>> GetBookmarkAssetsSource(CancellationToken cancellationToken)
    {
        var assets = await this.objectsCompositeQueryProvider.GetObjectsQuery<BaseAssetModel>(cancellationToken);
        // The join matches on the pair (type, id), so a bookmark whose asset is absent from the
        // provider's query is dropped from results and counts.
        var query = this.dbContext.Bookmarks
            .Where(bookmark => bookmark.UserId == this.currentUserService.Id)
            .Join(assets,
                bookmark => new { bookmark.ObjectType, bookmark.ObjectId },
                asset => new { ObjectType = asset.Type, ObjectId = asset.Id },
                (bookmark, asset) => new { bookmark, asset })
            .OrderByDescending(result => result.bookmark.CreationDate)
            .Select(result => result.asset);

        // The query is returned unexecuted so callers can add Sieve operators before it runs.
        return query;
    }
}
