/*
 * Front end for quick search. Null, empty or whitespace-only input returns an empty result for the
 * group without running any query. Any other input is handed to the faceted search service's
 * GetQuickResults together with the cancellation token.
 */
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search.DTO;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.Services;

public class QuickSearchService : IQuickSearchService
{
    private readonly IFacetedSearchService facetedSearchService;

    public QuickSearchService(IFacetedSearchService facetedSearchService)
    {
        this.facetedSearchService = facetedSearchService;
    }


    public Task<SearchResultsDTO> Search(SearchGroup group, string input, CancellationToken ct = default)
    {
        if (string.IsNullOrWhiteSpace(input))
            return Task.FromResult(GetEmptyResult(group));

        return this.facetedSearchService.GetQuickResults(group, input, ct);
    }

    private static SearchResultsDTO GetEmptyResult(SearchGroup group)
    {
        // The empty result still labels the group, using its enum string and display name, and its
        // Data is an empty collection rather than null.
        return new SearchResultsDTO
        {
            Group = new Persistence.Common.Models.ValueNameDTO(EnumToString(group), GetDisplayName(group)),
            Data = []
        };
    }
}
