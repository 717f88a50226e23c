/*
 * Declares the steward hub menu: the whole tree in one call, and subnodes for a
 * GetStewardHubMenuSubnodeQuery request; both require a cancellation token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Menus.Queries.GetStewardHubMenuSubnodeQuery;
using Brivitro.Repository.Services.Features.Menus.DTO;

namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

public interface IStewardHubMenuTreeService
{
    Task<IEnumerable<MenuNodeDTO>> GetTree(CancellationToken ct);
    Task<IEnumerable<MenuNodeDTO>> GetSubnodes(GetStewardHubMenuSubnodeQuery request, CancellationToken ct);
}
