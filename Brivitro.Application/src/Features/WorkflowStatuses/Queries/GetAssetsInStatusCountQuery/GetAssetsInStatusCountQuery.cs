/*
 * Query asking for per-status asset counts within one steward-hub category; ForceCacheRefresh
 * makes the handler evict the cached result for this category and the current user before reading.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using static Brivitro.Application.Features.Menus.Enums.StewardHubRootNodesEnum;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;

namespace Brivitro.Application.Features.WorkflowStatuses.Queries.GetAssetsInStatusCountQuery;

public record GetAssetsInStatusCountQuery(StewardHubRootNodes WorkflowCategory, bool ForceCacheRefresh)
    : IQueryRequest<RefreshableCollectionResponse<GetAssetsInStatusCountResponse>>;
