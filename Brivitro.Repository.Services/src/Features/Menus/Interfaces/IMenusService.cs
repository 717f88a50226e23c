/*
 * Declares the entry points for menu trees. Optimized trees and child nodes take data dictionary
 * tree parameters and a menu tree type. In-memory trees and their children are chosen by type, and
 * child calls also take a root id. The data classification tree and the root nodes each have their
 * own call, with flags for fetching edit permission or only objects with edit permission.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;

namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

public interface IMenusService
{
    /// <summary>
    /// appendChildlessRoot has no default, so every caller states whether a root without children
    /// is appended.
    /// </summary>
    Task<MenuTreeDTO> GetOptimizedTree(TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> treeParameters,
        MenuTreeType menuTreeEnum, bool appendChildlessRoot, CancellationToken ct = default);

    Task<IEnumerable<MenuNodeDTO>> GetInMemoryTree(MenuTreeType type, CancellationToken ct = default);

    Task<IEnumerable<MenuNodeDTO>> GetInMemoryChildObjects(int rootId, MenuTreeType type, bool filterByEditPermission, CancellationToken ct = default);

    Task<IEnumerable<MenuNodeDTO>> GetDataClassificationTree(CancellationToken ct = default);

    Task<List<MenuNodeDTO>> GetRootNodes(MenuTreeType treeEnum, bool fetchEditPermission, bool fetchOnlyWithEditPermission,
        CancellationToken cancellationToken = default);

    Task<MenuTreeDTO> GetOptimizedChildNodes(int rootId, TreeParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> treeParameters,
        MenuTreeType treeEnum, CancellationToken ct = default);
}
