/*
 * Declares data access for Lookups entities on top of the shared asset repository and the generic
 * repository. Lookups can be fetched by column ids or workflow status ids, or one at a time by id
 * together with its database. The approved values of a lookup come back as plain strings.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Lookups;

public interface ILookupsRepository : IAssetRepository, IRepository<Brivitro.Repository.EntityFrameworkModel.Models.Lookups>
{
    /// <summary>
    /// The explicit public modifier is allowed on interface members and changes nothing, because
    /// members are public by default.
    /// </summary>
    public Task<IList<Brivitro.Repository.EntityFrameworkModel.Models.Lookups>> GetByColumnIds(
        IEnumerable<int> columnIds,
        CancellationToken cancellationToken = default);
    /// <summary>
    /// Takes a concrete List&lt;int&gt; of workflow status ids.
    /// </summary>
    Task<IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.Lookups>> GetByWorkflowStatusIds(List<int> workflowStatusIds, CancellationToken cancellationToken = default);
    /// <summary>
    /// Returns only the value strings, not LookupsValues entities.
    /// </summary>
    Task<List<string>> GetLookupApprovedValuesAsync(int lookupId, CancellationToken cancellationToken = default);
    Task<Brivitro.Repository.EntityFrameworkModel.Models.Lookups> GetWithDatabaseByIdAsync(
        int lookupId,
        CancellationToken cancellationToken = default);
}
