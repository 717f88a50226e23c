/*
 * Reads lookup value rows through the generic repository base, filtering its table by lookup id,
 * with no permission filtering applied here.
 */
using Brivitro.Persistence.Features.Base;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Lookups;

internal sealed class LookupValuesRepository : Repository<LookupsValues>, ILookupValuesRepository
{
    public LookupValuesRepository(CustomRepositoryContext context) : base(context)
    {
    }
    
    /// <summary>
    /// Returns every value row whose LookupId matches, as a materialized list; an id with no rows
    /// yields an empty list.
    /// </summary>
    public async Task<IList<LookupsValues>> GetByLookupId(int lookupId, CancellationToken cancellationToken = default)
    {
        return await table
            .Where(lookupValue => lookupValue.LookupId == lookupId)
            .ToListAsync(cancellationToken);
    }
}
