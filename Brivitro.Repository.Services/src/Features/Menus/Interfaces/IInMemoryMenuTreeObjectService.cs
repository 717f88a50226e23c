/*
 * Declares the data source for in-memory menu trees: root rows and child entry rows as query
 * models, plus an AddEmptyRootNodes flag and the menu tree type served.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;

namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

public interface IInMemoryMenuTreeObjectService
{
    bool AddEmptyRootNodes { get; }

    MenuTreeType MenuTreeType { get; }

    /// <summary>
    /// rootObjectId is nullable, so the signature allows a call without a root.
    /// </summary>
    Task<List<EntryTreeQueryModel>> GetChildObjects(int? rootObjectId, bool filterByEditPermission, CancellationToken ct = default);

    Task<IEnumerable<TreeQueryModel>> GetRootObjects(bool fetchEditPermission, bool fetchOnlyWithEditPermission, CancellationToken ct = default);
}
