/*
 * Lists glossary term suggestions, and the report columns they refer to, as filtered and paged
 * pages with matching totals. The two private builders only compose Entity Framework queries. The
 * public methods then apply Sieve and run them, so each call issues its own database query. List
 * methods use the full Sieve pipeline, while the count methods apply filtering only, so totals
 * ignore paging. Candidate columns come from the columns query provider and are limited to columns
 * that have a report id.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Columns.Interfaces;
using Brivitro.Persistence.Sieve;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;
using Sieve.Models;
using Sieve.Services;

namespace Brivitro.Persistence.Features.StewardHub;

internal class TermSuggestionsRepository : ITermSuggestionsRepository
{
    private CustomRepositoryContext customRepositoryContext;
    private readonly ISieveProcessor sieveProcessor;
    private readonly IColumnsQueryProvider columnsQueryProvider;

    public TermSuggestionsRepository(CustomRepositoryContext customRepositoryContext, ISieveProcessor sieveProcessor, IColumnsQueryProvider columnsQueryProvider)
    {
        this.customRepositoryContext = customRepositoryContext;
        this.sieveProcessor = sieveProcessor;
        this.columnsQueryProvider = columnsQueryProvider;
    }

    public async Task<IList<SuggestionsGlossaryTerms>> GetTermSuggestionsByIds(IEnumerable<int> suggestionIds, CancellationToken cancellationToken = default) => 
        await customRepositoryContext.SuggestionsGlossaryTerms.Where(suggestion => suggestionIds.Contains(suggestion.SuggestionId)).ToListAsync(cancellationToken);

    public async Task<IEnumerable<TermSuggestionModel>> GetTermSuggestions(IEnumerable<int> reportingIds, SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var query = await GetTermSuggestionsQuery(reportingIds, cancellationToken);

        // A caller-supplied sort replaces this default. Otherwise suggestions touching more
        // columns come first and ties are broken by term name, so a term with 5 columns precedes
        // one with 2, and two terms with 3 columns appear alphabetically.
        if (string.IsNullOrEmpty(sieveModel.Sorts))
        {
            query = query.OrderByDescending(sugestionModel => sugestionModel.Counter)
                .ThenBy(sugestionModel => sugestionModel.TermName);
        }

        // Sieve applies filters, sorts and paging here, on top of any default ordering set above.
        return await sieveProcessor.Apply(sieveModel, query).ToListAsync(cancellationToken);
    }

    public async Task<int> GetTermSuggestionsCount(IEnumerable<int> reportingIds, SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var query = await GetTermSuggestionsQuery(reportingIds, cancellationToken);

        // Only filtering is applied, so the count covers every matching suggestion rather than one
        // page.
        return await sieveProcessor.ApplyFiltering(sieveModel, query).CountAsync(cancellationToken);
    }

    public async Task<IEnumerable<ColumnForTermSuggestionModel>> GetColumnsForTermSuggestion(int suggestionId, SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var query = await GetColumnsByTermSuggestionQueryAsync(suggestionId, cancellationToken);

        return await sieveProcessor.Apply(sieveModel, query).ToListAsync(cancellationToken);
    }

    /// <summary>
    /// Details are matched by term text, not by suggestion id. Rows without a column are removed
    /// before the value is unwrapped, and Distinct keeps a column that appears in several detail
    /// rows from being returned twice.
    /// </summary>
    public async Task<IEnumerable<int>> GetColumnIdsForTermSuggestion(string termName, CancellationToken cancellationToken = default) => 
        await customRepositoryContext.SuggestionsGlossaryTermsDetails
            .Where(suggestion => suggestion.Term == termName)
            .Where(suggestion => suggestion.ColumnId!=null)
            .Select(data=>data.ColumnId!.Value)
            .Distinct()
            .ToListAsync(cancellationToken);

    public async Task<int> GetColumnsForTermSuggestionCount(int suggestionId, SieveModel sieveModel, CancellationToken cancellationToken = default)
    {
        var query = await GetColumnsByTermSuggestionQueryAsync(suggestionId, cancellationToken);

        // Filtering only, so the total is the same whichever page the list call requested.
        return await sieveProcessor.ApplyFiltering(sieveModel, query).CountAsync(cancellationToken);
    }

    private async Task<IQueryable<TermSuggestionModel>> GetTermSuggestionsQuery(IEnumerable<int> reportingIds, CancellationToken cancellationToken)
    {
        // The base column query is restricted to columns whose ReportId is set and projected to
        // the lighter asset model, because only column ids are needed for counting.
        var columnsWithParentReport = await columnsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<BaseAssetModel>(column => column.ReportId != null, cancellationToken);

        // A null or empty id list means no restriction. Otherwise a detail row is kept only when
        // its DatabaseId is in the list.
        var query = customRepositoryContext.SuggestionsGlossaryTermsDetails
            .Where(suggestionDetail => reportingIds == null || !reportingIds.Any() ||
            reportingIds.Contains(suggestionDetail.DatabaseId));

        // The column id is cast to int? so it matches the nullable ColumnId key. Detail rows with
        // no matching column in the base query drop out of this inner join.
        var columnQueryWithParent = query.Join(columnsWithParentReport, suggestionDetail => suggestionDetail.ColumnId, column => (int?)column.Id, (suggestionDetail, column) => new { SuggestionDetail = suggestionDetail, Column = column });

        // Only suggestions whose Approved value is still null are listed.
        var pendingSuggestions = customRepositoryContext.SuggestionsGlossaryTerms.Where(suggestion => suggestion.Approved == null);

        // The group join pairs each pending suggestion with every detail and column sharing its
        // term. Counter counts distinct column ids, so details pointing at columns 7, 7 and 9 give
        // 2. The final Where drops suggestions with no matching column.
        return pendingSuggestions
            .GroupJoin(columnQueryWithParent, suggestion => suggestion.Term, suggestionDetailWithColumn => suggestionDetailWithColumn.SuggestionDetail.Term, (suggestion, suggestionDetailWithColumn) => new { Suggestion = suggestion, SuggestionDetailWithColumn = suggestionDetailWithColumn })
            .Select(res => new TermSuggestionModel
            {
                TermName = res.Suggestion.Term!,
                SuggestionId = res.Suggestion.SuggestionId,
                Counter = res.SuggestionDetailWithColumn.Select(x => x.Column.Id).Distinct().Count()
            })
            .Where(model => model.Counter > 0);
    }

    /// <summary>
    /// The suggestion id is first resolved to its term, and then every detail row with that term is
    /// matched to its column and parent report. An unknown id yields an empty query.
    /// </summary>
    private async Task<IQueryable<ColumnForTermSuggestionModel>> GetColumnsByTermSuggestionQueryAsync(int suggestionId, CancellationToken cancellationToken = default)
    {
        var columnsWithParent = await columnsQueryProvider.GetProjectedBaseQueryByDocumentationEditAsync<ColumnWithParentObjectModel>(column => column.ReportId != null, cancellationToken);

        var suggestionsGlossaryTerms = customRepositoryContext.SuggestionsGlossaryTerms
            .Where(suggestion => suggestion.SuggestionId == suggestionId);

        var query = customRepositoryContext.SuggestionsGlossaryTermsDetails
            .Join(suggestionsGlossaryTerms, suggestionDetail => suggestionDetail.Term, suggestion => suggestion.Term, (suggestionDetail, suggestion) => suggestionDetail);

        // Several detail rows can point at the same column, and the closing Distinct collapses the
        // resulting duplicate rows. In the projection, a null DataSourceId becomes 0, and the
        // column filter text is its path, a dot and its display name.
        return query
            .Join(columnsWithParent, suggestionDetails => suggestionDetails.ColumnId, column => column.Column.Id, (suggestion, column) => column)
            .Select(result => new ColumnForTermSuggestionModel
            {
                ObjectId = result.ParentReport.Id,
                ObjectName = result.ParentReport.Name,
                ObjectTitle = result.ParentReport.Title,
                ObjectType = result.ParentReport.Type,
                ObjectSubType = result.ParentReport.SubType,
                ObjectStatus = result.ParentReport.Status,
                ObjectSource = result.ParentReport.Source,
                ObjectSchema = result.ParentReport.Schema,
                ObjectDisplayNameFilter = result.ParentReport.DisplayNameFilter,
                ShowSchema = result.ParentReport.ShowSchema,
                DataSourceId = result.ParentReport.DataSourceId ?? 0,
                ColumnId = result.Column.Id,
                ColumnName = result.Column.Name,
                ColumnTitle = result.Column.Title,
                ColumnDataType = result.Column.DataType,
                ColumnSubType = result.Column.SubType,
                ColumnSource = result.Column.Source,
                ColumnStatus = result.Column.Status,
                ColumnIsIdentity = result.Column.IsIdentity,
                ColumnIsNullable = result.Column.IsNullable,
                ColumnPath = result.Column.Path,
                ColumnDescription = result.Column.Description,
                ColumnComputedDefault = result.Column.ComputedDefault,
                ColumnDisplayNameFilter = result.Column.Path + "." + result.Column.DisplayNameFilter
            })
            .Distinct();
    }
}
