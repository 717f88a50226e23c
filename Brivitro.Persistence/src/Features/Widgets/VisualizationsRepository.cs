/*
 * Reads visualizations through the repository context. GetByIdAsync may first evict the id's cache
 * entry, then awaits the current user's global permissions, then asks the memory cache for the id.
 * On a miss, the cache's factory queries the row and uses AutoMapper to project it to
 * VisualizationEntity. GetVisualizationDataset skips the cache and returns the linked dataset row
 * itself.
 */
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.Persistence.Features.Visualizations.Cache;
using Brivitro.Persistence.Features.Widgets.Interfaces;
using Brivitro.Persistence.Features.Widgets.Models;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Persistence.Features.Widgets;

public sealed class VisualizationsRepository : IVisualizationsRepository
{
    private RepositoryDbContext repositoryDbContext;
    private IMapper mapper;
    private IVisualizationMemoryCache visualizationsMemoryCache;
    private readonly IGlobalPermissionsRepository globalPermissionsRepository;

    public VisualizationsRepository(
        CustomRepositoryContext customRepositoryContext,
        IMapper mapper,
        IVisualizationMemoryCache visualizationsMemoryCache,
        IGlobalPermissionsRepository globalPermissionsRepository)
    {
        // The custom context is stored in a RepositoryDbContext field, so every query below runs
        // on the connection that context was built with.
        repositoryDbContext = customRepositoryContext;
        this.mapper = mapper;
        this.visualizationsMemoryCache = visualizationsMemoryCache;
        this.globalPermissionsRepository = globalPermissionsRepository;
    }

    public async Task<VisualizationEntity?> GetByIdAsync(int visualizationId, bool refreshCache, CancellationToken cancellationToken = default)
    {
        if (refreshCache)
        {
            // Eviction happens before the lookup below, so a refresh cannot return the entry
            // removed here.
            visualizationsMemoryCache.Remove(visualizationId);
        }

        // The result is discarded; only the call itself happens before the cache lookup.
        await globalPermissionsRepository.GetByCurrentUserAsync(cancellationToken);

        // A missing id gives null, which the factory hands to the cache like any other result.
        return await visualizationsMemoryCache.GetOrCreateAsync(visualizationId, async () => await repositoryDbContext.DashboardsDatasetsVisualizations
            .Where(widget => widget.DashboardDatasetVisualizationId == visualizationId)
            .ProjectTo<VisualizationEntity>(mapper.ConfigurationProvider)
            .FirstOrDefaultAsync(cancellationToken),
            cancellationToken);
    }

    /// <summary>
    /// Not cached; returns null when the visualization does not exist.
    /// </summary>
    public Task<DashboardsDatasets?> GetVisualizationDataset(int visualizationId, CancellationToken cancellationToken = default)
    {
        // Selecting the navigation returns the dataset entity type itself rather than a mapped
        // model, with no AutoMapper projection involved.
        return repositoryDbContext.DashboardsDatasetsVisualizations
            .Where(widget => widget.DashboardDatasetVisualizationId == visualizationId)
            .Select(widget => widget.DashboardDataset)
            .FirstOrDefaultAsync(cancellationToken);
    }
}
