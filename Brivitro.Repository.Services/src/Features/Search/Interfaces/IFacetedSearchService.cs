using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search.DTO;
using Brivitro.Repository.Services.Parameters;
using Sieve.Models;

namespace Brivitro.Repository.Services.Features.Search.Interfaces;

/// <summary>
/// Service for faceted search with filters and pagination
/// </summary>
public interface IFacetedSearchService
{
    /// <summary>
    /// Gets quick search results by searching with furthest booster and not using any filters
    /// </summary>
    /// <param name="group">Search group (if no group return all types results)</param>
    /// <param name="filter">Search phrase (can be null)</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>IEnumerable with search results ordered and filtered by input</returns>
    Task<SearchResultsDTO> GetQuickResults(SearchGroup group, string filter, CancellationToken ct);

    /// <summary>
    /// Gets search results by input with filters
    /// </summary>
    /// <param name="group">Search group (if no group then return all types results)</param>
    /// <param name="searchFilters">Search phrase (can be null) and filters</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>IEnumerable with search results and filters ordered and filtered by input</returns>
    Task<SearchResultsDTO> GetResults(SearchGroup group, SearchFilters searchFilters, CancellationToken ct);
    
    /// <summary>
    /// Returns results for one group only. Paging comes from OffsetLimitParameters rather than the
    /// search filters.
    /// </summary>
    Task<IEnumerable<SearchResultDTO>> GetGroupResults(SearchGroup group, SearchFilters searchFilters, OffsetLimitParameters parameters, CancellationToken ct);

    /// <summary>
    /// Gets filters by searching with furthest booster and not using any filters
    /// </summary>
    /// <param name="group">Search group (if no group then return all types results)</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>SearchResultFiltersDTO</returns>
    Task<FiltersDTO> GetFilters(SearchGroup? group, CancellationToken ct);

    /// <summary>
    /// Gets asset types filter by searching with furthest booster with filters
    /// </summary>
    /// <param name="group">Search group</param>
    /// <param name="searchFilters">Search filters</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>IEnumerable with AssetTypeFilterDTOs</returns>
    Task<IEnumerable<AssetTypeFilterDTO>> GetAssetTypeFilters(SearchGroup? group, SearchFilters searchFilters,
        CancellationToken ct);

    /// <summary>
    /// Gets subtype filters by search with filters
    /// </summary>
    /// <param name="group">Search group</param>
    /// <param name="searchFilters">Search filters</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>IEnumerable with SubtypeFilterDTO filters</returns>
    Task<IEnumerable<SubtypeFilterDTO>> GetObjectSubtypeFilters(SearchGroup? group, SearchFilters searchFilters,
        CancellationToken ct);

    /// <summary>
    /// The filter values for data sources that match the current search filters. A null group
    /// covers all groups.
    /// </summary>
    Task<IEnumerable<DatabaseFilterDTO>> GetDataSourceFilters(SearchGroup? group, SearchFilters searchFilters,
        CancellationToken ct);
    
    /// <summary>
    /// The data source type values present in the current results, used as a facet.
    /// </summary>
    Task<IEnumerable<DataSourceTypeDTO>> GetDataSourceTypeFilters(SearchGroup? group, SearchFilters searchFilters,
        CancellationToken ct);
    
    /// <summary>
    /// The platform facet values for the current search. A null group covers all groups.
    /// </summary>
    Task<IEnumerable<PlatformFilterDTO>> GetPlatformFilters(SearchGroup? group, SearchFilters searchFilters,
        CancellationToken ct);
    
    /// <summary>
    /// The host facet values for the current search. A null group covers all groups.
    /// </summary>
    Task<IEnumerable<HostFilterDTO>> GetHostFilters(SearchGroup? group, SearchFilters searchFilters,
        CancellationToken ct);
    
    /// <summary>
    /// The values of one named custom field across the results, given the current search filters.
    /// </summary>
    Task<IEnumerable<CustomFieldFilterValueDTO>> GetCustomFieldFilterValues(string fieldName, SearchGroup? group, SearchFilters searchFilters,
        CancellationToken ct);

    /// <summary>
    /// Get keywords for glossaryTerm
    /// </summary>
    /// <param name="searchFilters">Search filters</param>
    /// <param name="sieveModel">Generic filters, sorting and pagination</param>
    /// <param name="ct">Cancellation token</param>
    /// <returns>Search result DTO</returns>
    Task<SearchResultsDTO> GetKeywords(SearchFilters searchFilters, SieveModel sieveModel, CancellationToken ct);
}
