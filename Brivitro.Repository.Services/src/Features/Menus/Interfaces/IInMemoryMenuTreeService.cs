/*
 * Mirrors the in-memory tree object contract, but returns menu nodes instead of query models, with
 * the same root and child calls and AddEmptyRootNodes flag.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Menus.DTO;

namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

public interface IInMemoryMenuTreeService
{
    bool AddEmptyRootNodes { get; }

    /// <summary>
    /// A null rootObjectId is accepted here as in the object service.
    /// </summary>
    Task<IEnumerable<MenuNodeDTO>> GetChildObjects(int? rootObjectId, bool filterByEditPermission, CancellationToken ct = default);

    Task<List<MenuNodeDTO>> GetRootObjects(bool fetchEditPermission, bool fetchOnlyWithEditPermission, CancellationToken cancellationToken = default);
}
