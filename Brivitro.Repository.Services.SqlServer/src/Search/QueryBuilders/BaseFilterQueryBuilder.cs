/*
 * Gives filter-style builders a base query made of one resource query per search group, joined
 * with UNION ALL and aliased as TABLE_ALIAS by the outer statement. Subclasses choose the default
 * group list through SearchGroupsToAppendInBuilder.
 */
using Brivitro.Persistence;
using static Brivitro.Persistence.Features.Search.SearchGroupEnum;
using Brivitro.Repository.Services.Features.Search;
using Brivitro.Repository.Services.Features.Search.Interfaces;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Search.QueryBuilders;

internal abstract class BaseFilterQueryBuilder : BaseQueryBuilder
{
    internal const string TABLE_ALIAS = "q";

    protected readonly ISearchGroupsService searchGroupsService;

    protected BaseFilterQueryBuilder(ISearchGroupsService searchGroupsService, ISearchParameterService searchParameterService, IUnitOfWork unitOfWork)
        : base(searchParameterService, unitOfWork)
    {
        this.searchGroupsService = searchGroupsService;
    }

    protected async Task<string> GetBaseQuery(SearchGroup? group, SearchFilters searchFilters, bool globalViewer = false)
    {
        // A passed group limits the union to that single group; only a null group asks the
        // subclass for its list.
        var groups = group.HasValue
            ? [ group.Value ]
            : await SearchGroupsToAppendInBuilder();

        // When the filters do not support keyword search, Keyword is dropped even if passed
        // explicitly. For example, group=Keyword then leaves an empty array, and the method
        // returns an empty string.
        groups = searchFilters.IsKeywordSupported()
            ? groups
            : groups.Where(x => x != SearchGroup.Keyword).ToArray();

        var queries = groups.Select(x => GetGroupQuery(x, searchFilters, globalViewer));
        return string.Join("\nUNION ALL\n", queries);
    }

    protected abstract Task<SearchGroup[]> SearchGroupsToAppendInBuilder();
}
