/*
 * Declares a tree service with a visible-object count and forced-expanded ids, root object
 * retrieval, and child info for one root node from filter parameters and an expanded-node map.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;

namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

public interface ITreeService
{
    /// <summary>
    /// Unlike IDynamicMenuTreeService, both properties here have setters, so callers can write
    /// them.
    /// </summary>
    int VisibleObjectsCount { get; set; }

    IList<string> ForcedExpandedNodesIDs { get; set; }

    Task<List<MenuNodeDTO>> GetRootObjects();

    Task<IEnumerable<MenuNodeDTO>> GetChildrenObjectsInfo(TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters, MenuNodeDTO rootObject,
        Dictionary<string, List<int>> expandedNodes);
}
