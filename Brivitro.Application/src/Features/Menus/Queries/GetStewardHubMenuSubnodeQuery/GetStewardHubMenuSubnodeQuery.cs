/*
 * Holds the filters for a steward hub menu subnode request: the root node binds from the route,
 * and the other properties use default binding.
 */
using Brivitro.Application.Features.Menus.Enums;
using Microsoft.AspNetCore.Mvc;

namespace Brivitro.Application.Features.Menus.Queries.GetStewardHubMenuSubnodeQuery;
public class GetStewardHubMenuSubnodeQuery
{
    [FromRoute]
    public StewardHubRootNodesEnum.StewardHubRootNodes StewardHubRootNode { get; init; }
    public bool GetUnassignedOnly { get; init; }
    /// <summary>
    /// The collections have no initializer, so they stay null unless binding sets them.
    /// </summary>
    public ICollection<int> UserId { get; init; }
    public ICollection<int> DataSourceId { get; init; }
    public ICollection<string> ObjectType { get; init; }
}
