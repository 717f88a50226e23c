/*
 * Extends the generic repository for LookupsValues with a fetch of every value row for one lookup
 * id.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Persistence.Features.Lookups;

public interface ILookupValuesRepository : IRepository<LookupsValues>
{
    Task<IList<LookupsValues>> GetByLookupId(
        int lookupId,
        CancellationToken cancellationToken = default);
}
