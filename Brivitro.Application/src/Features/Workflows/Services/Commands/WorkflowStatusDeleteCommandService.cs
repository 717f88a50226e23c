/*
 * Deletes a workflow status by first moving the domains, areas, lookups and terms found in it to a
 * replacement status, then deleting the status row and clearing the cached statuses-with-rules.
 * DeleteStatus runs MapObjectsStatus once per object kind, and once per Business and Data subtype
 * for domains and areas. Each pass asks a per-kind service for the ids in StatusIdToDelete and, if
 * there are any, hands them to ChangeObjectsStatus, which reassigns them to StatusIdToMap. The
 * status row is removed only after every pass has finished.
 */
using System.Collections.Generic;
using System.Threading;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsInWorkflowStatus;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Application.Features.Workflows.Interfaces.Commands;
using Brivitro.Application.Features.Workflows.Models.Commands;
using Brivitro.CommonModels.Models.Features.Domains;
using Brivitro.Persistence.Features.Workflows.Cache.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Microsoft.EntityFrameworkCore;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Workflows.Services.Commands;

public class WorkflowStatusDeleteCommandService : IWorkflowStatusDeleteCommandService
{
    private readonly RepositoryDbContext repositoryDbContext;
    private readonly IAssetWorkflowServiceFactory assetWorkflowServiceFactory;
    private readonly IWorkflowStatusesWithRulesMemoryCache workflowStatusesWithRulesMemoryCache;
    private readonly IWorkflowStatusCommandAssigningService workflowStatusCommandAssigningService;

    public WorkflowStatusDeleteCommandService(IAssetWorkflowServiceFactory assetWorkflowServiceFactory, RepositoryDbContext repositoryDbContext, IWorkflowStatusesWithRulesMemoryCache workflowStatusesWithRulesMemoryCache, IWorkflowStatusCommandAssigningService workflowStatusCommandAssigningService)
    {
        this.assetWorkflowServiceFactory = assetWorkflowServiceFactory;
        this.repositoryDbContext = repositoryDbContext;
        this.workflowStatusesWithRulesMemoryCache = workflowStatusesWithRulesMemoryCache;
        this.workflowStatusCommandAssigningService = workflowStatusCommandAssigningService;
    }

    public async Task DeleteStatus(DeleteStatusCommand deleteStatusCommand, CancellationToken ct)
    {
        // Domain Table
        await MapObjectsStatus(deleteStatusCommand, ObjectType.Domain, DomainType.TypeToString(DomainType.DomainTypeEnum.Business));
        // Domains and areas are handled once for each subtype, Business and Data, because the
        // lookup request carries the subtype.
        await MapObjectsStatus(deleteStatusCommand, ObjectType.Domain, DomainType.TypeToString(DomainType.DomainTypeEnum.Data));
        // Areas get the same pair of Business and Data passes as domains.
        await MapObjectsStatus(deleteStatusCommand, ObjectType.Area, DomainType.TypeToString(DomainType.DomainTypeEnum.Business));
        await MapObjectsStatus(deleteStatusCommand, ObjectType.Area, DomainType.TypeToString(DomainType.DomainTypeEnum.Data));
        
        // Objects
        await MapObjectsStatus(deleteStatusCommand, ObjectType.Lookup);
        await MapObjectsStatus(deleteStatusCommand, ObjectType.Term);
        
        // Runs after every reassignment pass, so the objects found in the old status have already
        // been moved when its row is deleted.
        await RemoveStatus(deleteStatusCommand.StatusIdToDelete);
        // The cache is cleared after the delete has been saved, so cached statuses-with-rules are
        // not left holding the removed status.
        workflowStatusesWithRulesMemoryCache.Remove();
    }

    private async Task MapObjectsStatus(DeleteStatusCommand deleteStatusCommand, ObjectType objectType, string objectSubtype = null)
    {
        // The factory returns the service for this object kind, which builds the query for that
        // kind's object ids in a status.
        var assetObjectsInStatus = assetWorkflowServiceFactory.CreateService(objectType);
        var request = new GetObjectsInWorkflowStatusRequest()
        {
            StatusId = deleteStatusCommand.StatusIdToDelete,
            ObjectType = SharedObjectTypeEnum.TypeToString(objectType),
            ObjectSubtype = objectSubtype
        };
        var rowsQuery = assetObjectsInStatus.GetAssetIdsInStatusQuery(request);
        // The ids are read into memory here, before any status is changed by the assigning
        // service.
        var rows = await rowsQuery.ToListAsync();
        // When nothing of this kind is in the status, SetStatuses is not called at all.
        if (rows.Count == 0)
        {
            return;
        }

        await ChangeObjectsStatus(deleteStatusCommand.StatusIdToMap, rows, objectType, objectSubtype);
    }
    
    /// <summary>
    /// objectSubType is left null for kinds that have no subtype, namely Lookup and Term here.
    /// </summary>
    private async Task ChangeObjectsStatus(int statusIdToMap, IEnumerable<int> objectIds, ObjectType objectType, string objectSubType = null)
    {
        // All ids of one kind and subtype go into a single SetStatuses call with the replacement
        // status.
        var command = new SetStatusCommand()
        {
            ObjectType = SharedObjectTypeEnum.TypeToString(objectType),
            ObjectSubtype = objectSubType,
            ObjectIds = objectIds,
            StatusId = statusIdToMap
        };

        await workflowStatusCommandAssigningService.SetStatuses(command);
    }
    
    private async Task RemoveStatus(int statusIdToRemove)
    {
        // The status is looked up by id, and a missing status is not treated as an error.
        var workflowStatusToRemove = await repositoryDbContext.WorkflowStatuses.FirstOrDefaultAsync(ws => ws.WorkflowStatusId == statusIdToRemove);

        if (workflowStatusToRemove is null)
        {
            // Nothing to delete, but DeleteStatus still clears the cache afterwards.
            return;
        }

        repositoryDbContext.WorkflowStatuses.Remove(workflowStatusToRemove);
        // The removal is written to the database at this point.
        repositoryDbContext.SaveChanges();
    }
}
