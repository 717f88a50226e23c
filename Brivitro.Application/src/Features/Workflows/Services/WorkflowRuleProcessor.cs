/*
 * Builds the data that workflow rule checks need for one workflow status: users reached through
 * group rules, role rules (global roles and per-asset roles) and user-type custom field rules.
 * Each public entry point picks a rule target (Assignees or Availability) and one of two builders.
 * BuildAllRulesContext always loads every rule source. BuilFirstRuleTrueContext stops at the first
 * source that yields a matching user. Both builders first look up the status with its rules, and
 * every later helper filters those rules by target and rule type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Application.Features.Workflows.Interfaces;
using Brivitro.Application.Features.Workflows.Models.Enums;
using Brivitro.Application.Features.Workflows.Models.Queries;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.StewardHubQueryMappings;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;
using ObjectType = Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType;

namespace Brivitro.Application.Features.Workflows.Services;
using WorkflowStatuses = Brivitro.Repository.EntityFrameworkModel.Models.WorkflowStatuses;

/// <summary>
/// Holds no per-call state beyond its injected services, so each context is built only from the
/// arguments and the services' current data.
/// </summary>
public class WorkflowRuleProcessor : IWorkflowRuleProcessor
{
    private readonly IAssetWorkflowServiceFactory assetWorkflowServiceFactory;
    private readonly IBaseCurrentUserService currentUserService;
    private readonly IGroupsReadService groupsReadService;
    private readonly IRolesReadService rolesReadService;
    private readonly IUnitOfWork unitOfWork;

    public WorkflowRuleProcessor(IAssetWorkflowServiceFactory assetWorkflowServiceFactory,
        IBaseCurrentUserService currentUserService,
        IGroupsReadService groupsReadService,
        IRolesReadService rolesReadService,
        IUnitOfWork unitOfWork)
    {
        this.assetWorkflowServiceFactory = assetWorkflowServiceFactory;
        this.currentUserService = currentUserService;
        this.groupsReadService = groupsReadService;
        this.rolesReadService = rolesReadService;
        this.unitOfWork = unitOfWork;
    }

    public Task<WorkflowRuleProcessorContext> BuildAssigneeContext(int workflowStatusId, ObjectType objectType,
        string objectSubtype, IEnumerable<int> userIds, CancellationToken ct)
    {
        // Assignee checks get every rule source, so callers can evaluate all rules for the given
        // user ids.
        var ruleTarget = WorkflowRuleTargetEnum.WorkflowRuleTarget.Assignees;
        return BuildAllRulesContext(ruleTarget, workflowStatusId, objectType, objectSubtype, userIds, ct);
    }

    public Task<WorkflowRuleProcessorContext> BuildAssigneeContextForCounter(int workflowStatusId,
        ObjectType objectType, string objectSubtype, IEnumerable<int> userIds, CancellationToken ct)
    {
        var ruleTarget = WorkflowRuleTargetEnum.WorkflowRuleTarget.Assignees;
        // Only needs to know whether some rule matches, hence the short-circuiting builder.
        return BuilFirstRuleTrueContext(ruleTarget, workflowStatusId, objectType, objectSubtype, userIds, ct);
    }

    public Task<WorkflowRuleProcessorContext> BuildAvailabilityContext(int workflowStatusId, ObjectType objectType,
        string objectSubtype, CancellationToken ct)
    {
        var ruleTarget = WorkflowRuleTargetEnum.WorkflowRuleTarget.Availability;
        // Availability is judged only for the signed-in user, wrapped as a one-element list.
        return BuilFirstRuleTrueContext(ruleTarget, workflowStatusId, objectType, objectSubtype, new List<int> { currentUserService.Id }, ct);
    }
    
    public Task<WorkflowRuleProcessorContext> BuildAllUsersAvailabilityContext(int workflowStatusId, ObjectType objectType,
        string objectSubtype,  CancellationToken ct)
    {
        var ruleTarget = WorkflowRuleTargetEnum.WorkflowRuleTarget.Availability;
        // Passing null user ids means the asset-role query below is not narrowed to any user.
        return BuildAllRulesContext(ruleTarget, workflowStatusId, objectType, objectSubtype, null, ct);
    }

    private async Task<WorkflowRuleProcessorContext> BuildAllRulesContext(
        WorkflowRuleTargetEnum.WorkflowRuleTarget ruleTarget,
        int workflowStatusId,
        ObjectType objectType,
        string objectSubtype,
        IEnumerable<int> userIds, CancellationToken ct)
    {
        // Throws BrivitroArgumentException before any other lookup when the status id is unknown.
        var status = await GetStatusWithRulesFromCache(workflowStatusId, ct);
        var usersInGroup = await GetStatusUsersInGroups(status, ruleTarget, ct);
        var roleIds = GetStatusesRoleIds(status, ruleTarget);
        var globalUserInRoles = await GetUsersInGlobalRole(roleIds, ct);
        var customFieldColNames = await GetStatusCustomFieldColumnNames(status, ruleTarget, ct);
        // The null user filter returns asset-role rows for every user holding one of the status's
        // roles.
        var assetUsersInRoles = await GetStatusAssetUsersInRoles(objectType, objectSubtype, roleIds, null, ct);

        return new WorkflowRuleProcessorContext
        {
            UserIds = userIds,
            UsersInGroup = usersInGroup,
            GlobalUserInRoles = globalUserInRoles,
            CustomFieldColNames = customFieldColNames,
            AllAssetUserByRoles = assetUsersInRoles
        };
    }

    private async Task<WorkflowRuleProcessorContext> BuilFirstRuleTrueContext(
        WorkflowRuleTargetEnum.WorkflowRuleTarget ruleTarget,
        int workflowStatusId,
        ObjectType objectType,
        string objectSubtype,
        IEnumerable<int> userIds, CancellationToken ct)
    {
        // Properties not reached before an early return stay unassigned here, so callers must only
        // read the sources that were filled.
        var context = new WorkflowRuleProcessorContext
        {
            UserIds = userIds
        };
        var status = await GetStatusWithRulesFromCache(workflowStatusId, ct);
        var roleIds = GetStatusesRoleIds(status, ruleTarget);

        // Global roles are checked first, then groups, then custom fields and asset roles; the
        // later, usually broader lookups run only when the earlier ones find nobody.
        context.GlobalUserInRoles = await GetUsersInGlobalRole(roleIds, ct);
        if (context.AreAnyUserInGlobalRole)
        {
            return context;
        }

        context.UsersInGroup = await GetStatusUsersInGroups(status, ruleTarget, ct);
        if (context.AreAnyUsersInGroups)
        {
            return context;
        }

        context.CustomFieldColNames = await GetStatusCustomFieldColumnNames(status, ruleTarget, ct);

        // Unlike the all-rules builder, asset roles are filtered to the requested user ids,
        // keeping the result small.
        context.AllAssetUserByRoles = await GetStatusAssetUsersInRoles(objectType, objectSubtype, roleIds, context.UserIds, ct);
        
        return context;
    }
    
    private async Task<List<int>> GetStatusUsersInGroups(
        WorkflowStatuses status,
        WorkflowRuleTargetEnum.WorkflowRuleTarget ruleTarget,
        CancellationToken ct)
    {
        // When the status has no rule collection, the null-conditional chain yields null instead
        // of a list, which the emptiness check below handles.
        var groupIds = status.WorkflowRules
            ?.Where(rule => rule.RuleTarget == WorkflowRuleTargetEnum.TypeToString(ruleTarget) &&
                            (rule.RuleType == WorkflowRuleTypeEnum.TypeToString(WorkflowRuleTypeEnum.WorkflowRuleType.GROUP) &&
                             rule.UserGroupId.HasValue))
            .Select(rule => rule.UserGroupId.Value)
            .ToList();

        var userIds = new List<int>();
        if (groupIds.IsNullOrEmpty())
        {
            return userIds;
        }

        // Groups are read one after another. For example, group A with users [1,2] and group B
        // with [2,3] gives [1,2,2,3] before de-duplication.
        foreach (var groupId in groupIds)
        {
            var usersInGroup = await groupsReadService.GetUserIdsInGroupFromCache(groupId, ct);
            userIds.AddRange(usersInGroup);
        }

        // After de-duplication the example above becomes [1,2,3].
        return userIds.Distinct().ToList();
    }

    private Task<List<UserAssetQueryModel>> GetStatusAssetUsersInRoles(
        ObjectType objectType,
        string objectSubtype,
        IEnumerable<int> roleIds,
        IEnumerable<int> userIds,
        CancellationToken ct)
    {
        // No role rules means no asset-role query is built at all.
        if (roleIds.IsNullOrEmpty())
        {
            return Task.FromResult(new List<UserAssetQueryModel>());
        }

        // The asset-specific service for the object type supplies the query. The user filter and
        // Distinct are composed onto it before ToListAsync runs it.
        return assetWorkflowServiceFactory.CreateService(objectType)
            .GetUserAssetRoles(roleIds, objectSubtype)
            .Where(tu => tu.UserId.HasValue)
            .Where(tu => userIds == null || userIds.Contains(tu.UserId.Value))
            .Distinct()
            .ToListAsync(ct);
    }

    private async Task<List<string>> GetStatusCustomFieldColumnNames(WorkflowStatuses status,
        WorkflowRuleTargetEnum.WorkflowRuleTarget ruleTarget, CancellationToken ct)
    {
        // Duplicate custom field ids are removed, so a field named by several rules appears once.
        var customFieldIds = status.WorkflowRules
            ?.Where(rule => rule.RuleTarget == WorkflowRuleTargetEnum.TypeToString(ruleTarget) &&
                            rule.RuleType ==
                            WorkflowRuleTypeEnum.TypeToString(WorkflowRuleTypeEnum.WorkflowRuleType.CUSTOM_FIELD) &&
                            rule.CustomFieldId.HasValue)
            .Select(rule => rule.CustomFieldId.Value)
            .Distinct()
            .ToList();

        if (customFieldIds.IsNullOrEmpty())
        {
            return new List<string>();
        }

        var customFields = await unitOfWork.CustomFieldsRepository.GetDefinitionsWithClassificatorsFromCache(ct);
        // Only definitions of type "USER" count. An id with no such definition is dropped, and the
        // names keep the order of the distinct rule ids.
        return customFieldIds.Select(cfId => customFields.FirstOrDefault(cf => cf.CustomFieldId == cfId && cf.Type == "USER")?.FieldName).Where(cf => cf != null).ToList();
    }

    private List<int> GetStatusesRoleIds(WorkflowStatuses status,
        WorkflowRuleTargetEnum.WorkflowRuleTarget ruleTarget)
    {            
        // Returns an empty list instead of null when the status has no rules, so callers can pass
        // the result on directly.
        var roleIds = status.WorkflowRules?
            .Where(rule => rule.RuleTarget == WorkflowRuleTargetEnum.TypeToString(ruleTarget) &&
                           rule.RuleType == WorkflowRuleTypeEnum.TypeToString(WorkflowRuleTypeEnum.WorkflowRuleType.ROLE)
                           && rule.RoleId.HasValue).Select(rule => rule.RoleId.Value).Distinct().ToList();
        return roleIds ?? new List<int>();
    }


    private async Task<List<int>> GetUsersInGlobalRole(IEnumerable<int> roleIds, CancellationToken ct)
    {
        var userIds = new List<int>();
        // An empty or missing role list skips all lookups.
        if (roleIds.IsNullOrEmpty())
            return new List<int>();

        // Users of each role are gathered in turn and merged. A user holding several of the roles
        // is listed once after Distinct.
        foreach (var roleId in roleIds)
        {
            var usersInGlobalRole = await rolesReadService.GetUserIdsInGlobalRoleFromCache(roleId, ct);
            userIds.AddRange(usersInGlobalRole);
        }

        return userIds.Distinct().ToList();
    }

    private async Task<WorkflowStatuses> GetStatusWithRulesFromCache(int workflowStatusId, CancellationToken ct = default)
    {
        // Loads the full status set from the repository and picks the status by id in memory.
        var status = (await unitOfWork.WorkflowStatusesRepository.GetAllAsync(ct))
            .FirstOrDefault(status => status.WorkflowStatusId == workflowStatusId);
        if (status == null)
        {
            throw new BrivitroArgumentException($"Given workflowStatusId not found: '{workflowStatusId}'");
        }

        return status;
    }
}
