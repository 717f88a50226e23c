/*
 * Declares building workflow menu nodes beneath a given root node, chosen by object type and
 * subtype strings together with the steward hub subnode request, with a required token.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Features.Menus.Queries.GetStewardHubMenuSubnodeQuery;
using Brivitro.Repository.Services.Features.Menus.DTO;

namespace Brivitro.Repository.Services.Features.Menus.Interfaces;

public interface IStewardHubWorkflowMenuNodeService
{
    Task<IEnumerable<MenuNodeDTO>> GetWorkflowMenuNodeDtos(
        MenuNodeDTO rootNode,
        string objectType,
        string subType, 
        GetStewardHubMenuSubnodeQuery request, 
        CancellationToken ct);
}
