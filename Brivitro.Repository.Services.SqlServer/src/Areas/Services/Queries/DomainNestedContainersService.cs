/*
 * Returns the ids of the areas that the base area query yields for one domain.
 */
using Brivitro.Persistence.Features.Areas.Services.Queries;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Repository.Services.Features.Areas.Interfaces;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Areas.Services.Queries;

public class DomainNestedContainersService(IAreaQueryProviderService areaQueryProviderService)
    : IDomainNestedContainersService
{
    public async Task<int[]> GetNestedContainerIds(int domainId, CancellationToken ct = default)
    {
        var query = await areaQueryProviderService.GetBaseAreasQuery(area => area.DomainId == domainId, ct);
        // Only AreaId is projected, so no area entities are loaded, and a domain with no areas
        // gives an empty array.
        return await query
            .Select(x => x.AreaId)
            .ToArrayAsync(ct);
    }
}
