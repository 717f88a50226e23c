/*
 * Lists or counts the assets that sit in a given workflow status, for one object type or for
 * domains and areas together. The rule processor builds a context for each type; that context
 * yields a filter expression, and it is later used again to find each row's assignees. A per-type
 * service from the factory provides the base query, and Sieve then applies the request's filters,
 * sorting and paging. Listing then attaches one shared status DTO to every result, while counting
 * uses the counter context and filtering only. The domain type is always handled as a
 * concatenation of domain and area queries.
 */
using System.Linq.Expressions;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Common.ObjectTypesSupport;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsInWorkflowStatus;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Application.Features.Workflows.Assets.Tools;
using Brivitro.Application.Features.Workflows.Builders;
using Brivitro.Application.Features.Workflows.Interfaces;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Application.Features.Workflows.Models.Queries;
using Brivitro.Persistence.Common.Models;
using Brivitro.Persistence.Extensions;
using Brivitro.Persistence.Features.Workflows.Interfaces;
using Brivitro.Persistence.Features.Workflows.Models;
using Brivitro.Persistence.Sieve;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using Microsoft.EntityFrameworkCore;
using Sieve.Services;
using EntityFrameworkModel = Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;

namespace Brivitro.Application.Features.Workflows.Assets.Services;

public class WorkflowAssetsInStatusQueryService : IWorkflowAssetsInStatusQueryService
{
    private readonly ISieveProcessor sieveProcessor;
    private readonly IAssetWorkflowServiceFactory assetWorkflowServiceFactory;
    private readonly IWorkflowRuleProcessor workflowRuleProcessor;
    private readonly IWorkflowStatusQueryService workflowStatusQueryService;
    
    public WorkflowAssetsInStatusQueryService(ISieveProcessor sieveProcessor,
        IAssetWorkflowServiceFactory assetWorkflowServiceFactory,
        IWorkflowRuleProcessor workflowRuleProcessor,
        IWorkflowStatusQueryService workflowStatusQueryService)
    {
        this.sieveProcessor = sieveProcessor;
        this.assetWorkflowServiceFactory = assetWorkflowServiceFactory;
        this.workflowRuleProcessor = workflowRuleProcessor;
        this.workflowStatusQueryService = workflowStatusQueryService;
    }
    
    /// <summary>
    /// Rejects object types without workflow support, builds the list through the domain-and-area
    /// path or the single-type path, then stamps the status onto each item.
    /// </summary>
    public async Task<CollectionDTO<WorkflowAssetDTO>> GetAssets(GetObjectsInWorkflowStatusRequest request, CancellationToken ct)
    {
        SharedObjectTypeEnum.ObjectType objectType = GetValidObjectTypeEnum(request.ObjectType);

        IEnumerable<WorkflowAssetDTO> assets = objectType == SharedObjectTypeEnum.ObjectType.Domain
            ? await GetDomainsWithAreasInStatus(request, ct)
            : await GetAssetsInStatus(request, objectType, ct);
        
        // Materialising here matters because the Select in the helpers is deferred. Without it,
        // the status set below would land on DTOs built anew on every later enumeration and be
        // lost.
        var assetsList = assets.ToList();
        
        // Every row shares request.StatusId, so the status is looked up once for the whole list.
        // It is still looked up when the list is empty.
        await AppendWorkflowStatusDTO(request.StatusId, assetsList, ct);
        
        return new CollectionDTO<WorkflowAssetDTO>(assetsList);
    }

    /// <summary>
    /// Mirrors GetAssets with the counter contexts, so the number can be computed without loading
    /// rows.
    /// </summary>
    public async Task<int> GetAssetsCount(GetObjectsInWorkflowStatusRequest request, CancellationToken ct)
    {
        SharedObjectTypeEnum.ObjectType objectType = GetValidObjectTypeEnum(request.ObjectType);
        IQueryable<EntityFrameworkModel.AssetInStatusQueryModel> assetQuery = objectType == SharedObjectTypeEnum.ObjectType.Domain
            ? await GetDomainsWithAreasCountBaseQuery(request, ct)
            : await GetAssetsInStatusCountBaseQuery(request, objectType, ct);
        
        // Only filtering is applied, not sorting or paging, so the count is the total of matching
        // rows rather than the size of one page.
        return await sieveProcessor
            .ApplyFiltering(request, assetQuery)
            .CountAsync(ct);
    }
    
    /// <summary>
    /// The same status DTO instance is assigned to every asset, so mutating it through one item
    /// changes it for all.
    /// </summary>
    private async Task AppendWorkflowStatusDTO(int statusId, 
        List<WorkflowAssetDTO> assets, 
        CancellationToken ct = default)
    {
        WorkflowStatusDTO statusDTO = await workflowStatusQueryService.GetStatus(statusId, ct);

        assets.ForEach(obj => obj.Asset.WorkflowStatus = statusDTO);
    }

    private async Task<IEnumerable<WorkflowAssetDTO>> GetAssetsInStatus(GetObjectsInWorkflowStatusRequest request,
        SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken ct)
    {
        // The context is built once and reused both for the query filter and, after loading, for
        // collecting each row's assignees.
        WorkflowRuleProcessorContext context = await GetAssetContext(request, objectType, ct);

        // The ordering by display name is placed on the query before Sieve applies the request's
        // filtering, sorting and paging.
        IOrderedQueryable<EntityFrameworkModel.AssetInStatusQueryModel> query = (await GetAssetsBaseQuery(request, objectType, context, ct))
            .OrderBy(asset => asset.DisplayName);

        // ToListAsync runs the database query; the Select after it runs in memory, so assignee
        // collection and DTO building are not translated to SQL.
        return (await sieveProcessor
            .Apply(request, query)
            .ToListAsync(ct))
            .Select(asset =>
            {   
                IEnumerable<int> assigneeUserIds = AssigneeUsersCollector.Collect(asset, context);
                return WorkflowAssetDTOBuilder.Build(asset, assigneeUserIds);
            });
    }
    
    private async Task<IQueryable<EntityFrameworkModel.AssetInStatusQueryModel>> GetAssetsInStatusCountBaseQuery(GetObjectsInWorkflowStatusRequest request,
        SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken ct)
    {
        // Uses the counter variant of the context instead of the one used for listing, then shares
        // the same base query builder.
        WorkflowRuleProcessorContext context = await GetAssetContextForCounter(request, objectType, ct);
        return await GetAssetsBaseQuery(request, objectType, context, ct);
    }
    
    private async Task<IQueryable<EntityFrameworkModel.AssetInStatusQueryModel>> GetDomainsWithAreasCountBaseQuery(GetObjectsInWorkflowStatusRequest request,
        CancellationToken ct)
    {
        // A context is needed for each type because the combined query filters domain and area
        // rows by their own rules.
        WorkflowRuleProcessorContext domainContext = await GetAssetContextForCounter(request, SharedObjectTypeEnum.ObjectType.Domain, ct);
        WorkflowRuleProcessorContext areaContext = await GetAssetContextForCounter(request, SharedObjectTypeEnum.ObjectType.Area, ct);
        
        return await GetDomainsWithAreasBaseQuery(request, domainContext, areaContext, ct);
    }
    
    private async Task<IEnumerable<WorkflowAssetDTO>> GetDomainsWithAreasInStatus(GetObjectsInWorkflowStatusRequest request,
        CancellationToken ct)
    {
        // The type's string form is compared with each row's Type to decide which context applies
        // to it.
        string domainObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Domain);
        
        var queryResponse = await GetDomainsWithAreasBaseQuery(request, ct);
        
        IOrderedQueryable<EntityFrameworkModel.AssetInStatusQueryModel> query = queryResponse
            .Query
            .OrderBy(asset => asset.DisplayName);
        
        return (await sieveProcessor
            .Apply(request, query)
            .ToListAsync(ct))
            .Select(asset =>
            {   
                // Any row whose Type is not the domain string is treated as an area. For example,
                // an area row gets its assignees from FilterAreasContext.
                WorkflowRuleProcessorContext context = asset.Type == domainObjectType
                    ? queryResponse.FilterDomainsContext
                    : queryResponse.FilterAreasContext;
                
                IEnumerable<int> assigneeUserIds = AssigneeUsersCollector.Collect(asset, context);
                return WorkflowAssetDTOBuilder.Build(asset, assigneeUserIds);
            });
    }

    private async Task<IQueryable<EntityFrameworkModel.AssetInStatusQueryModel>> GetAssetsBaseQuery(GetObjectsInWorkflowStatusRequest request,
        SharedObjectTypeEnum.ObjectType objectType,
        WorkflowRuleProcessorContext filterContext,
        CancellationToken ct)
    {
        // The filter expression comes from the context, so only assets matching the workflow rules
        // stay in the query.
        Expression<Func<EntityFrameworkModel.AssetInStatusQueryModel, bool>> queryFilter = GetQueryFilter(filterContext);

        // The factory picks the service for the object type, and the context's custom field column
        // names are passed in so the base query carries those columns.
        IQueryable<EntityFrameworkModel.AssetInStatusQueryModel> query = (await assetWorkflowServiceFactory
            .CreateService(objectType)
            .GetAssetInStatusQuery(request, filterContext.CustomFieldColNames, ct))
            .ApplyFilterExpression(queryFilter);
        
        return query;
    }

    private async Task<GetDomainsWithAreasBaseQueryResponse> GetDomainsWithAreasBaseQuery(
        GetObjectsInWorkflowStatusRequest request,
        CancellationToken ct)
    {
        // Both contexts are returned along with the query so the caller can pick the right one for
        // each row after loading.
        WorkflowRuleProcessorContext domainContext = await GetAssetContext(request, SharedObjectTypeEnum.ObjectType.Domain, ct);
        WorkflowRuleProcessorContext areaContext = await GetAssetContext(request, SharedObjectTypeEnum.ObjectType.Area, ct);
        
        var query = await GetDomainsWithAreasBaseQuery(request, domainContext, areaContext, ct);

        return new GetDomainsWithAreasBaseQueryResponse(query, domainContext, areaContext);
    }
    
    private async Task<IQueryable<EntityFrameworkModel.AssetInStatusQueryModel>> GetDomainsWithAreasBaseQuery(
        GetObjectsInWorkflowStatusRequest request,
        WorkflowRuleProcessorContext domainContext,
        WorkflowRuleProcessorContext areaContext,
        CancellationToken ct)
    {
        // The domain and area queries are each filtered with their own context's expression before
        // they are combined.
        Expression<Func<EntityFrameworkModel.AssetInStatusQueryModel, bool>> domainQueryFilter = GetQueryFilter(domainContext);
        
        IQueryable<EntityFrameworkModel.AssetInStatusQueryModel> domainQueryService = await assetWorkflowServiceFactory
            .CreateService(SharedObjectTypeEnum.ObjectType.Domain)
            .GetAssetInStatusQuery(request, domainContext.CustomFieldColNames, ct);
        
        IQueryable<EntityFrameworkModel.AssetInStatusQueryModel> domainQuery = domainQueryService.ApplyFilterExpression(domainQueryFilter);

        Expression<Func<EntityFrameworkModel.AssetInStatusQueryModel, bool>> areaQueryFilter = GetQueryFilter(areaContext);
        
        IQueryable<EntityFrameworkModel.AssetInStatusQueryModel> areaQuery = (await assetWorkflowServiceFactory
            .CreateService(SharedObjectTypeEnum.ObjectType.Area)
            .GetAssetInStatusQuery(request, areaContext.CustomFieldColNames, ct))
            .ApplyFilterExpression(areaQueryFilter);
        
        // Concat keeps rows from both queries, duplicates included, and needs both queries to
        // project the same model. Ordering and Sieve processing are applied later to the combined
        // result.
        return domainQuery.Concat(areaQuery);
    }
    
    private Task<WorkflowRuleProcessorContext> GetAssetContext(GetObjectsInWorkflowStatusRequest request,
        SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken ct)
    {
        // Builds the listing context from the status, object type, subtype and the request's valid
        // user ids.
        return workflowRuleProcessor.BuildAssigneeContext(request.StatusId,
            objectType,
            request.ObjectSubtype,
            request.ValidUserIds,
            ct);
        
    }
    
    private Task<WorkflowRuleProcessorContext> GetAssetContextForCounter(GetObjectsInWorkflowStatusRequest request,
        SharedObjectTypeEnum.ObjectType objectType,
        CancellationToken ct)
    {
        // Takes the same inputs as GetAssetContext but asks the rule processor for the counting
        // form of the context.
        return workflowRuleProcessor.BuildAssigneeContextForCounter(request.StatusId,
            objectType,
            request.ObjectSubtype,
            request.ValidUserIds,
            ct);
    }
    
    private Expression<Func<EntityFrameworkModel.AssetInStatusQueryModel, bool>> GetQueryFilter(WorkflowRuleProcessorContext context)
    {
        return AssetInStatusFilterBuilder.BuildFilter(context);
    }
    
    private SharedObjectTypeEnum.ObjectType GetValidObjectTypeEnum(string objectType)
    {
        // Looks up the type support from the request's string, and throws the argument exception
        // below when that type has no workflow.
        IObjectTypeSupportShared objectTypeSupport = ObjectTypeHandler.GetByStringObjectType(objectType, true);
        if (!objectTypeSupport.HasWorkflow)
            throw new BrivitroArgumentException($"Object type: '{objectType}' not support workflow status.");

        return objectTypeSupport.ObjectType;
    }
    
    /// <summary>
    /// Carries the combined query together with both contexts, so rows can be matched to their
    /// type's assignee rules after execution.
    /// </summary>
    private record GetDomainsWithAreasBaseQueryResponse(
        IQueryable<EntityFrameworkModel.AssetInStatusQueryModel> Query, 
        WorkflowRuleProcessorContext FilterDomainsContext,
        WorkflowRuleProcessorContext FilterAreasContext);
}
