/*
 * Declares a menu tree expanded per root: root objects are fetched, then child nodes for one root
 * are requested with data dictionary filter parameters and a map of expanded node ids.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;

namespace Brivitro.Repository.Services.Features.Menus.Interfaces
{
    public interface IDynamicMenuTreeService
    {
        int VisibleObjectsCount { get; }

        IList<string> ForcedExpandedNodesIDs { get; }

        Task<List<MenuNodeDTO>> GetRootObjects(bool fetchEditPermission, CancellationToken ct = default);

        /// <summary>
        /// The expandedNodes dictionary maps a string key to integer id lists, the same shape
        /// IIdStringParser.Parse returns.
        /// </summary>
        Task<IEnumerable<MenuNodeDTO>> GetChildObjectsInfo(TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters, int rootId,
            Dictionary<string, List<int>> expandedNodes, CancellationToken ct = default);
    }
}
