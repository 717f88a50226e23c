/*
 * Builds two per-user lists from the portal activity logs: each visited object at its latest
 * visit, and visited objects ranked by how often they were visited. Each list is joined to the
 * asset query from the objects composite query provider. Each public pair shares a private source
 * builder. The list method applies full Sieve processing, while the count method applies only
 * Sieve filtering. Both sources keep only logs from the current user's sessions and drop rows
 * whose Section is "PANEL". The sources stay IQueryable, so nothing runs until ToListAsync or
 * CountAsync.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.PortalActivity.Interfaces;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Brivitro.Persistence.Features.Objects.Interfaces;
using Brivitro.Persistence.Features.PortalActivity.Models;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Persistence.Features.PortalActivity;

internal sealed class PortalActivityRepository : IPortalActivityRepository
{
    private readonly CustomRepositoryContext _dbContext;
    private readonly IObjectsCompositeQueryProvider _objectsCompositeQueryProvider;
    private readonly ISieveProcessor _sieveProcessor;
    private readonly IBaseCurrentUserService _currentUserService;
    private readonly IMapper _mapper;

    public PortalActivityRepository(CustomRepositoryContext dbContext,
        IObjectsCompositeQueryProvider objectsCompositeQueryProvider,
        ISieveProcessor sieveProcessor,
        IBaseCurrentUserService currentUserService,
        IMapper mapper)
    {
        _dbContext = dbContext;
        _objectsCompositeQueryProvider = objectsCompositeQueryProvider;
        _sieveProcessor = sieveProcessor;
        _currentUserService = currentUserService;
        _mapper = mapper;
    }
    /// <summary>
    /// The source arrives ordered newest first; Sieve then applies the model's filters, any
    /// requested sort and paging before the list is materialised.
    /// </summary>
    public async Task<IReadOnlyList<Brivitro.Persistence.Features.PortalActivity.Models.PortalActivityAsset>> GetRecentActivity(SieveModel sieveModel,
        CancellationToken cancellationToken = default)
    {
        IQueryable<Brivitro.Persistence.Features.PortalActivity.Models.PortalActivityAsset> portalActivitySource = await GetRecentActivitySource(cancellationToken);
        return await _sieveProcessor.Apply(sieveModel, portalActivitySource)
            .ToListAsync(cancellationToken);
    }
    public async Task<int> GetRecentActivityCount(SieveModel sieveModel, CancellationToken cancellationToken)
    {
        IQueryable<Brivitro.Persistence.Features.PortalActivity.Models.PortalActivityAsset> portalActivitySource = await GetRecentActivitySource(cancellationToken);
        // Only filtering is applied, so the result is the total of matching rows regardless of the
        // page size or page number in the same model.
        portalActivitySource = _sieveProcessor.ApplyFiltering(sieveModel, portalActivitySource);
        return await portalActivitySource.CountAsync(cancellationToken);
    }

    /// <summary>
    /// Results come ranked by visit frequency unless the Sieve model asks for another sort; Sieve
    /// filters and sorts on asset properties, because the source yields assets only.
    /// </summary>
    public async Task<IReadOnlyList<BaseAssetModel>> GetFrequentlyVisited(SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        IQueryable<BaseAssetModel> portalActivitySource = await GetFrequentlyVisitedSource(cancellationToken);
        return await _sieveProcessor.Apply(sieveModel, portalActivitySource)
            .ToListAsync(cancellationToken);
    }
    
    /// <summary>
    /// Uses the same filter-only counting as the recent-activity count, so the total stays
    /// independent of paging.
    /// </summary>
    public async Task<int> GetFrequentlyVisitedCount(SieveModel sieveModel, CancellationToken cancellationToken)
    {
        IQueryable<BaseAssetModel> portalActivitySource = await GetFrequentlyVisitedSource(cancellationToken);
        portalActivitySource = _sieveProcessor.ApplyFiltering(sieveModel, portalActivitySource);
        return await portalActivitySource.CountAsync(cancellationToken);
    }

    /// <summary>
    /// The outer query runs only when the caller executes it, after the asset query has been
    /// obtained.
    /// </summary>
    private async Task<IQueryable<Brivitro.Persistence.Features.PortalActivity.Models.PortalActivityAsset>> GetRecentActivitySource(CancellationToken cancellationToken)
    {
        IQueryable<BaseAssetModel> objectMappingsQuery = await _objectsCompositeQueryProvider.GetObjectsQuery<BaseAssetModel>(cancellationToken);
        // The correlated subquery keeps a log only when its CreationDate equals the latest one for
        // the same ObjectType and ObjectId. Example: visits to an object at 09:00 and 11:00 leave
        // only the 11:00 row; two logs sharing that latest time both remain. The subquery repeats
        // the user and PANEL filters so the maximum comes from the same row set. The join is an
        // inner join on type and id, so logs with no matching asset are dropped.
        return _dbContext.PortalActivityLogs
            .Where(portalActivity => portalActivity.Session.UserId == _currentUserService.Id)
            .Where(portalActivity => portalActivity.Section != "PANEL")
            .Where(portalActivityLog => portalActivityLog.CreationDate == _dbContext.PortalActivityLogs
                .Where(portalActivity => portalActivity.Session.UserId == _currentUserService.Id)
                .Where(innerPortalActivityLog => innerPortalActivityLog.ObjectType == portalActivityLog.ObjectType
                    && innerPortalActivityLog.ObjectId == portalActivityLog.ObjectId)
                .Where(innerPortalActivityLog => innerPortalActivityLog.Section != "PANEL")
                .Max(innerPortalActivityLog => innerPortalActivityLog.CreationDate))
            .Join(objectMappingsQuery,
                portalActivityLog => new { portalActivityLog.ObjectType, portalActivityLog.ObjectId },
                asset => new { ObjectType = asset.Type, ObjectId = asset.Id },
                (portalActivityLog, asset) => new Models.PortalActivity
                {
                    Asset = asset,
                    CreationDate = portalActivityLog.CreationDate
                })
            .OrderByDescending(portalActivity => portalActivity.CreationDate)
            .ProjectTo<Brivitro.Persistence.Features.PortalActivity.Models.PortalActivityAsset>(_mapper.ConfigurationProvider);
    }
    /// <summary>
    /// Ties in the count have no defined order among themselves.
    /// </summary>
    private async Task<IQueryable<BaseAssetModel>> GetFrequentlyVisitedSource(CancellationToken cancellationToken)
    {
        IQueryable<BaseAssetModel> objectMappingsQuery = await _objectsCompositeQueryProvider.GetObjectsQuery<BaseAssetModel>(cancellationToken);
        // Frequency is the number of distinct calendar days with a visit, not the number of
        // visits: five visits on one day and one on the next give a count of 2. Grouped objects
        // without a matching asset are dropped by the inner join, and only the asset is projected
        // after ordering by that count descending.
        return _dbContext.PortalActivityLogs
            .Where(portalActivity => portalActivity.Session.UserId == _currentUserService.Id)
            .Where(portalActivity => portalActivity.Section != "PANEL")
            .GroupBy(portalActivity => new { portalActivity.ObjectType, portalActivity.ObjectId })
            .Select(group => new
            {
                group.Key.ObjectType,
                group.Key.ObjectId,
                Count = group.Select(g => g.CreationDate.Date).Distinct().Count()
            })
            .Join(objectMappingsQuery,
                grouped => new { grouped.ObjectType, grouped.ObjectId },
                asset => new { ObjectType = asset.Type, ObjectId = asset.Id },
                (grouped, asset) => new { grouped, asset })
            .OrderByDescending(x => x.grouped.Count)
            .Select(x => x.asset);
    }
}
