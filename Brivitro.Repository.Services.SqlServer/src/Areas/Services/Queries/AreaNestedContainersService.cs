/*
 * Finds the IDs of areas nested under a given area by filtering the provider's base area query on
 * each area's parent chain.
 */
namespace Brivitro.Repository.Services.SqlServer.Features.Areas.Services.Queries
{
   using System.Linq;
   using System.Threading;
   using System.Threading.Tasks;
   using Brivitro.Persistence.Features.Workflows.Interfaces;
   using Brivitro.Repository.Services.Features.Areas.Interfaces;
   using Microsoft.EntityFrameworkCore;

   public class AreaNestedContainersService : IAreaNestedContainersService, IContainerNestedContainersService
    {
        private readonly IAreaQueryProviderService areaQueryProviderService;

        public AreaNestedContainersService(IAreaQueryProviderService areaQueryProviderService)
        {
            this.areaQueryProviderService = areaQueryProviderService;
        }

        /// <summary>
        /// Matches areas whose parent, grandparent or great-grandparent is areaId, so the result
        /// never includes the area itself or anything deeper. For A &gt; B &gt; C &gt; D &gt; E,
        /// asking for A returns B, C and D but not E.
        /// </summary>
        public async Task<int[]> GetNestedContainerIds(int areaId, CancellationToken ct = default)
        {
            return await (await areaQueryProviderService.GetBaseAreasQuery(area => area.ParentArea.AreaId == areaId 
                    || area.ParentArea.ParentArea.AreaId == areaId 
                    || area.ParentArea.ParentArea.ParentArea.AreaId == areaId, ct)).Select(x => x.AreaId).ToArrayAsync(ct);
        }
    }
}
