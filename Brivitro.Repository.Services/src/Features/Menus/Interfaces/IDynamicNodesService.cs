/*
 * Declares node building for data dictionary menus. It covers object nodes under an id for one
 * object type, a folder node for a type within a database, and a count of child objects per type.
 * Paging and filtering arrive through offset/limit filter parameters. The two node calls also take
 * a filterByEditPermission flag.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Enums;
using Brivitro.Repository.Services.Parameters;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

public interface IDynamicNodesService
{
    Task<IEnumerable<MenuNodeDTO>> GetObjectNodes(OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> localLimitAndOffset, int id,
        ObjectType objectType, bool filterByEditPermission, CancellationToken ct = default);

    Task<MenuNodeDTO> GetFolder(ObjectType objectType, int databaseId,
        OffsetLimitFilterParameters<DataDictionaryFiltersEnum.DataDictionaryFilters> parameters, bool filterByEditPermission, CancellationToken ct = default);

    /// <summary>
    /// Takes only the object type, with neither a parent id nor a cancellation token.
    /// </summary>
    Task<int> GetChildObjectsCount(ObjectType objectType);
}
