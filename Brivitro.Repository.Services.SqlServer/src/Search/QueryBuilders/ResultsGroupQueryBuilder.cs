/*
 * Builds the paged result query for a single search group. It requires a group, loads custom-field
 * definitions, and appends an OFFSET/FETCH clause to the group query from the base builder.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Search;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using Brivitro.Repository.Services.Features.Search.QueryBuilders;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal class ResultsGroupQueryBuilder : BaseResultsQueryBuilder
{
    internal ResultsGroupQueryBuilder(ISearchParameterService searchParameterService, IUnitOfWork unitOfWork)
        : base(searchParameterService, unitOfWork)
    {
    }

    public override async Task<string> GetQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false, CancellationToken ct = default)
    {
        // A null group throws rather than returning an empty query, unlike the ungrouped results
        // builder.
        if (group is null)
        {
            throw new ArgumentException("Group can not be null");
        }

        await this.SetCustomFieldDefinitions(ct);
        // In SQL Server, OFFSET/FETCH needs an ORDER BY, so the group query has to end with one.
        // The command that runs this query must bind @offset and @count.
        return this.GetGroupQuery(group.Value, searchFilters, false, globalViewer) + @" OFFSET @offset ROWS FETCH NEXT @count ROWS ONLY";
    }
}
