/*
 * Builds the unpaged results query for a search group. It loads custom-field definitions and
 * returns the base builder's group query with true as its third argument.
 */
using Brivitro.Persistence;
using Brivitro.Persistence.Features.Search;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using Brivitro.Repository.Services.Features.Search.QueryBuilders;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal class ResultsQueryBuilder : BaseResultsQueryBuilder
{
    internal ResultsQueryBuilder(ISearchParameterService searchParameterService, IUnitOfWork unitOfWork)
        : base(searchParameterService, unitOfWork)
    {
    }

    public override async Task<string> GetQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false, CancellationToken ct = default)
    {
        // A null group yields an empty string, and custom-field definitions are not loaded in that
        // case.
        if (group is null)
        {
            return string.Empty;
        }

        await this.SetCustomFieldDefinitions(ct);
        // No paging clause is added here, unlike the group results builder.
        return this.GetGroupQuery(group.Value, searchFilters, true, globalViewer);
    }
}
