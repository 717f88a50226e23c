/*
 * Declares a quick search that takes a search group and input text and asynchronously returns a
 * SearchResultsDTO.
 */
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search.DTO;

namespace Brivitro.Repository.Services.Features.Search.Interfaces;

/// <summary>
/// Service for quick search without params
/// </summary>
public interface IQuickSearchService
{
    /// <summary>
    /// new() for a CancellationToken yields a token that never cancels, so callers may omit it.
    /// </summary>
    Task<SearchResultsDTO> Search(SearchGroup group, string input, CancellationToken ct = new());
}
