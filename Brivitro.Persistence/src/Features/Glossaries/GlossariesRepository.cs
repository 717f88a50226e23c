/*
 * Answers glossary lookups either from an in-memory cache of all glossaries or from the query
 * provider. The WithoutPermissions lookups read the cached list and map it with AutoMapper. The
 * visibility-filtered list and the existence check query the database on each call.
 */
using AutoMapper;
using Brivitro.Persistence.Features.Glossaries.Cache;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Glossaries;

internal class GlossariesRepository : IGlossariesRepository
{
    private readonly IGlossariesMemoryCache glossariesMemoryCache;
    private readonly IMapper mapper;
    private readonly IGlossariesQueryProvider glossariesQueryProvider;

    public GlossariesRepository(IGlossariesMemoryCache glossariesMemoryCache, IMapper mapper, IGlossariesQueryProvider glossariesQueryProvider)
    {
        this.glossariesMemoryCache = glossariesMemoryCache;
        this.mapper = mapper;
        this.glossariesQueryProvider = glossariesQueryProvider;
    }

    public Task<bool> ExistsAsync(int glossaryId, CancellationToken cancellationToken = default)
    {
       // Checks the database, not the cache, and applies no permission filter.
       return glossariesQueryProvider.GetBaseQueryWithoutPermissions(glossary => glossary.DatabaseId == glossaryId).AnyAsync(cancellationToken);
    }

    public async Task<TResult> ProjectToFirstOrDefaultWithoutPermissionsAsync<TResult>(int glossaryId, CancellationToken cancellationToken = default)
    {
        var glossaries = await GetAllGlossariesFromCache(cancellationToken);
        // The lookup runs in memory over the cached list; when no id matches, null is handed to
        // the mapper.
        var glossary = glossaries.FirstOrDefault(dataSource => dataSource.DatabaseId == glossaryId);
        return mapper.Map<TResult>(glossary);
    }

    public async Task<IEnumerable<TResult>> ProjectToListWithoutPermissionsAsync<TResult>(CancellationToken cancellationToken = default)
    {
        var glossaries = await GetAllGlossariesFromCache(cancellationToken);
        return mapper.Map<IEnumerable<TResult>>(glossaries);
    }

    public async Task<IEnumerable<TResult>> ProjectToAnyChildVisibilityListAsync<TResult>(CancellationToken cancellationToken = default)
    {
        // Skips the cache because this list depends on the current user's permissions.
        var query = await glossariesQueryProvider.GetProjectedBaseQueryWithAnyChildVisibilityFilterAsync<TResult>(cancellationToken: cancellationToken);
        return await query.ToListAsync(cancellationToken);
    }

    private Task<IEnumerable<Databases>> GetAllGlossariesFromCache(CancellationToken cancellationToken = default)
    {
        // The factory query has no per-user filter, so the cached list does not depend on which
        // caller triggers the load.
        return glossariesMemoryCache.GetOrCreateAsync(async () =>
        {
            return await glossariesQueryProvider.GetBaseQueryWithoutPermissions().ToListAsync();
        }, cancellationToken);
    }
}
