/*
 * Declares a service that returns menu nodes for the items of one container, chosen by id and
 * container type, and exposes a Folders list of menu nodes.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.Repository.Services.Features.Domains.Enums.ContainerType;
using Brivitro.Repository.Services.Features.Menus.DTO;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;

public interface IContainerItemsService
{
    /// <summary>
    /// Only a getter is declared, so callers cannot assign a different list.
    /// </summary>
    IList<MenuNodeDTO> Folders { get; }

    Task<IEnumerable<MenuNodeDTO>> GetItems(int id, ContainerTypeEnum containerType, ContainerTreeParameters treeParameters, CancellationToken ct = default);
}
