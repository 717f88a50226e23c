using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Search.Interfaces;

/// <summary>
/// Service for making asset types groups
/// </summary>
public interface ISearchGroupsService
{
    /// <summary>
    /// Gets all search groups in proper order
    /// </summary>
    /// <param name="ct">Cancellation token</param>
    /// <returns>Array of search groups</returns>
    Task<SearchGroup[]> GetAllInOrder(CancellationToken ct = default);

    /// <summary>
    /// Gets search groups in proper order
    /// </summary>
    /// <param name="filter">Filter, like check if table exists</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>Array of filtered search groups</returns>
    Task<SearchGroup[]> GetInOrder(Func<SearchGroup, bool> filter, CancellationToken ct = default);
}
