using Brivitro.CommonModels.Models.DataSources;
using Brivitro.Repository.Services.Features.Lookups.DTO;

namespace Brivitro.Repository.Services.SqlServer.Features.GlossaryEntries.Services;

public partial class GlossaryEntriesService
{
    /// <summary>
    /// The lookups (categories) linked to each of the terms, keyed by term id: the same rows as
    /// GetCategoriesWithId, which reads them with the current user's lookup visibility.
    /// </summary>
    private Task<IDictionary<int, List<LookupDTO>>> GetLinkedLookups(IEnumerable<int> termIds,
        IList<SimpleDataSourceModel> dataSources, CancellationToken ct = default)
        => GetCategoriesWithId(termIds, dataSources, ct);
}
