/*
 * Declares the menu-facing container tree: containers of one domain type as menu nodes, and a tree
 * of one container's items chosen by id and container type.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using static Brivitro.Repository.Services.Features.Domains.Enums.ContainerType;
using Brivitro.Repository.Services.Features.Menus.DTO;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;

public interface IContainersTreeService
{
    /// <summary>
    /// fetchEditPermission has no default, so each caller decides whether edit permission is
    /// requested with the nodes.
    /// </summary>
    Task<IEnumerable<MenuNodeDTO>> GetContainers(DomainTypeEnum domainType, bool fetchEditPermission, CancellationToken ct = default);

    Task<MenuTreeDTO> GetContainerItemsTree(int id, ContainerTypeEnum containerType, ContainerTreeParameters treeParameters, CancellationToken ct = default);
}
