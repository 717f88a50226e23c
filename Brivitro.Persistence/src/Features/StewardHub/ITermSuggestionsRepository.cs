using System.Threading;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Sieve.Models;
using StewardHubQueryMappings = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Persistence.Features.StewardHub;

/// <summary>
/// Repository Interface for the Suggestions Glossary Terms (Terms Suggestions) Entity.
/// </summary>
public interface ITermSuggestionsRepository
{
    /// <summary>
    /// Returns a list of Terms Suggestions based on the list of IDs.
    /// </summary>
    /// <param name="suggestionIds">Collection of Term Suggestion IDs.</param>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    Task<IList<SuggestionsGlossaryTerms>> GetTermSuggestionsByIds(IEnumerable<int> suggestionIds,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Returns a list of Terms Suggestions.
    /// </summary>
    /// <param name="reportingIds">Collection of reportingIds.</param>
    /// <param name="sieveModel">SieveModel.</param>
    /// <param name="cancellationToken">A token to cancel the async task.</param>
    Task<IEnumerable<StewardHubQueryMappings.TermSuggestionModel>> GetTermSuggestions(
        IEnumerable<int> reportingIds,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Counts the term suggestions for the given reporting IDs under the same Sieve filters, so
    /// paging totals match the list from GetTermSuggestions.
    /// </summary>
    Task<int> GetTermSuggestionsCount(
        IEnumerable<int> reportingIds,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Lists the columns linked to one term suggestion, filtered, sorted and paged by the Sieve
    /// model.
    /// </summary>
    Task<IEnumerable<StewardHubQueryMappings.ColumnForTermSuggestionModel>> GetColumnsForTermSuggestion(
        int suggestionId,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);

    /// <summary>
    /// Looks up matching column IDs by term name rather than by suggestion ID, so callers can work
    /// without a suggestion record.
    /// </summary>
    Task<IEnumerable<int>> GetColumnIdsForTermSuggestion(string termName, CancellationToken cancellationToken = default);

    /// <summary>
    /// Counts the columns for one term suggestion; it takes the same Sieve model as the list call
    /// so totals and pages agree.
    /// </summary>
    Task<int> GetColumnsForTermSuggestionCount(
        int suggestionId,
        SieveModel sieveModel,
        CancellationToken cancellationToken = default);
}
