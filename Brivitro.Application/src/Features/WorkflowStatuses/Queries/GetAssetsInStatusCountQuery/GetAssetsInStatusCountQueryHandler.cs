/*
 * Counts the assets in each workflow status for one steward-hub category, filtered by the current
 * user's id, and caches the result per category name and user id. Handle builds the cache key and,
 * when a refresh is forced, evicts it before GetOrCreateAsync either returns the cached value or
 * invokes GetDataAsync. GetDataAsync fetches workflows with their types and statuses through the
 * mediator and keeps the statuses of workflows matching the category. It then asks
 * GetAssetsInStatusCountCollectionResponse for one count per status, using an object type and
 * subtype chosen by the category.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using static Brivitro.Application.Features.Menus.Enums.StewardHubRootNodesEnum;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsInWorkflowStatus;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;
using Brivitro.Application.Features.WorkflowStatuses.Tools;
using Brivitro.Application.Features.WorkflowStatuses.Queries.GetWorkflowTypesAndStatuses;
using MediatR;

namespace Brivitro.Application.Features.WorkflowStatuses.Queries.GetAssetsInStatusCountQuery;

internal sealed class GetAssetsInStatusCountQueryHandler : IQueryRequestHandler<GetAssetsInStatusCountQuery, RefreshableCollectionResponse<GetAssetsInStatusCountResponse>>
{
    #region Fields
    private readonly IMediator _mediator;
    private readonly IBaseCurrentUserService _userService;
    private readonly IWorkflowAssetsInStatusQueryService _workflowAssetsInStatusQueryService;
    private readonly IWorkflowAssetsInStatusCountCache _workflowAssetsInStatusCountCache;
    #endregion

    #region Constructor
    public GetAssetsInStatusCountQueryHandler(
        IMediator mediator,
        IBaseCurrentUserService userService,
        IWorkflowAssetsInStatusQueryService workflowAssetsInStatusQueryService,
        IWorkflowAssetsInStatusCountCache workflowAssetsInStatusCountCache)
    {
        _mediator = mediator;
        _userService = userService;
        _workflowAssetsInStatusQueryService = workflowAssetsInStatusQueryService;
        _workflowAssetsInStatusCountCache = workflowAssetsInStatusCountCache;
    }
    #endregion

    #region Methods
    public async Task<Result<RefreshableCollectionResponse<GetAssetsInStatusCountResponse>>> Handle(GetAssetsInStatusCountQuery request, CancellationToken ct)
    {
        // The key combines the category's enum name with the current user's id, so each user has a
        // separate cached entry per category.
        var cacheParameter = _workflowAssetsInStatusCountCache.GetCacheParameter(request.WorkflowCategory.ToString(), _userService.Id);
        if (request.ForceCacheRefresh)
        {
            // Evicting first means the following GetOrCreateAsync cannot return the old entry, so
            // the counts are recomputed and stored again.
            _workflowAssetsInStatusCountCache.Remove(cacheParameter);
        }

        // GetDataAsync is passed as a factory rather than awaited here, so the counting work is
        // left to the cache to invoke.
        return await _workflowAssetsInStatusCountCache.GetOrCreateAsync(cacheParameter, () => GetDataAsync(request, ct), ct);
    }
    private async Task<RefreshableCollectionResponse<GetAssetsInStatusCountResponse>> GetDataAsync(GetAssetsInStatusCountQuery request, CancellationToken ct)
    {
        // When the Workflows module is not licensed, the handler for this query returns an empty
        // collection, so the status list below ends up empty.
        var statusQueryResponse = await _mediator.Send(new GetWorkflowTypesAndStatusesQuery(), ct);

        var workflowCategory = request.WorkflowCategory;

        var categoryTypes = WorkflowCategoryTools.GetWorkflowCategoryType(workflowCategory);
        // A workflow qualifies when any of its types has a category type in the category's set,
        // and then all of its statuses are taken; for example, two qualifying workflows with 3 and
        // 2 statuses give 5 entries.
        var statuses = statusQueryResponse.Value.Items
                        .Where(workflow => workflow.Types
                            .Any(status => categoryTypes.Contains(status.CategoryType)))
                        .SelectMany(workflow => workflow.Statuses)
                        .ToList();

        // Returning Empty here skips the category switch and every count query.
        if (!statuses.Any())
        {
            return RefreshableCollectionResponse<GetAssetsInStatusCountResponse>.Empty;
        }

        // The two domain categories differ only by subtype, glossary and reference data pass no
        // subtype, and any other category gives an empty list rather than an error.
        IList<GetAssetsInStatusCountResponse> assetsInStatusCount = workflowCategory switch
        {
            StewardHubRootNodes.BusinessDomain => await GetAssetsInStatusCountCollectionResponse(statuses, SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain), DomainType.TypeToString(DomainType.DomainTypeEnum.Business), ct),
            StewardHubRootNodes.DataDomain => await GetAssetsInStatusCountCollectionResponse(statuses, SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain), DomainType.TypeToString(DomainType.DomainTypeEnum.Datadomain), ct),
            StewardHubRootNodes.Glossary => await GetAssetsInStatusCountCollectionResponse(statuses, SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Term), null, ct),
            StewardHubRootNodes.ReferenceData => await GetAssetsInStatusCountCollectionResponse(statuses, SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup), null, ct),
            _ => new List<GetAssetsInStatusCountResponse>()
        };
        return new RefreshableCollectionResponse<GetAssetsInStatusCountResponse>(assetsInStatusCount);
    }

    /// <summary>
    /// Awaits one count query per status in turn, so the number of round trips equals the number of
    /// statuses. Statuses whose count is zero are left out; for example, counts 4, 0 and 2 for
    /// three statuses produce two responses.
    /// </summary>
    private async Task<IList<GetAssetsInStatusCountResponse>> GetAssetsInStatusCountCollectionResponse(IEnumerable<SimpleWorkflowStatus> workflowStatuses, string objectType, string? subType, CancellationToken ct)
    {
        var responses = new List<GetAssetsInStatusCountResponse>();
        
        foreach (var status in workflowStatuses)
        {
            // Each request filters by a one-element list holding the current user's id, plus the
            // object type, the subtype and the status id.
            var request = new GetObjectsInWorkflowStatusRequest()
            {
                UserId = new List<int> { _userService.Id },
                ObjectType = objectType,
                ObjectSubtype = subType,
                StatusId = status.Id
            };
            var count = await _workflowAssetsInStatusQueryService.GetAssetsCount(request, ct);
            if (count != 0)
            {
                responses.Add(new GetAssetsInStatusCountResponse()
                {
                    StatusId = status.Id,
                    Count = count,
                    DisplayName = status.DisplayName
                });
            }
        }

        return responses;
    }
    #endregion
}
