/*
 * Produces one menu node per workflow status that currently holds assets of a given object type,
 * for the domain, glossary and reference-data roots of the Steward Hub. GetWorkflowMenuNodeDtos
 * selects the workflows whose category matches the root and flattens their statuses in Sort order.
 * It then counts the assets in each status through IWorkflowAssetsInStatusQueryService and drops
 * statuses that hold none. Without the workflows module no workflows are loaded, so the result is
 * empty. Roots other than Glossary, BusinessDomain, DataDomain and ReferenceData make the category
 * mapping throw ArgumentException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.AccountLicense.Interfaces;
using static Brivitro.Application.Features.Menus.Enums.StewardHubRootNodesEnum;
using Brivitro.Application.Features.Menus.Queries.GetStewardHubMenuSubnodeQuery;
using Brivitro.Application.Features.StewardHub.Queries.GetObjectsInWorkflowStatus;
using Brivitro.Application.Features.Workflows.AssetsInStatus;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using Brivitro.Repository.Services.SqlServer.Features.Menus.StewardHub.Tools;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.WorkflowCategoryTypeEnum;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.StewardHub;

public class StewardHubWorkflowMenuNodeService : IStewardHubWorkflowMenuNodeService
{
    private readonly IWorkflowAssetsInStatusQueryService workflowAssetsInStatusQueryService;
    private readonly IWorkflowQueryProvider workflowQueryProvider;
    private readonly ILicenseModulesService licenseModulesService;

    public StewardHubWorkflowMenuNodeService(
        IWorkflowAssetsInStatusQueryService workflowAssetsInStatusQueryService,
        IWorkflowQueryProvider workflowQueryProvider,
        ILicenseModulesService licenseModulesService)
    {
        this.workflowAssetsInStatusQueryService = workflowAssetsInStatusQueryService;
        this.workflowQueryProvider = workflowQueryProvider;
        this.licenseModulesService = licenseModulesService;
    }

    public async Task<IEnumerable<MenuNodeDTO>> GetWorkflowMenuNodeDtos(MenuNodeDTO rootNode, string objectType, string subType, GetStewardHubMenuSubnodeQuery request, CancellationToken ct)
    {
        // The root's RootId is cast back to the enum to choose which workflow categories apply.
        IEnumerable<WorkflowStatuses> workflowStatuses = await GetWorkflowStatuses((StewardHubRootNodes)rootNode.RootId, ct);
        // Returns early when no status matches, for example when the workflows module is not
        // licensed.
        if (!workflowStatuses.Any())
        {
            return Enumerable.Empty<MenuNodeDTO>();
        }

        List<MenuNodeDTO> menuNodeDtos = new();
        // Counts are fetched one status at a time, and a status with zero assets adds no node; a
        // root whose three statuses hold 0, 7 and 1 assets shows two nodes.
        foreach (WorkflowStatuses status in workflowStatuses)
        {
            int workflowStatusAssetsCount = await GetAssetCount(status, objectType, subType, request, ct);
            if (workflowStatusAssetsCount == 0)
            {
                continue;
            }

            menuNodeDtos.Add(StewardHubMenuNodeCreator.CreateWorkflowStatusNode(rootNode, status, workflowStatusAssetsCount, objectType, subType));
        }

        return menuNodeDtos;
    }

    private Task<int> GetAssetCount(WorkflowStatuses status, string objectType, string subType, GetStewardHubMenuSubnodeQuery request, CancellationToken ct)
    {
        // The unassigned-only flag and user id are copied from the menu request into every status
        // count; subType is null when called for glossary and reference data.
        GetObjectsInWorkflowStatusRequest statusRequest = new()
        {
            GetUnassignedOnly = request.GetUnassignedOnly,
            UserId = request.UserId,
            ObjectType = objectType,
            ObjectSubtype = subType,
            StatusId = status.WorkflowStatusId
        };

        return workflowAssetsInStatusQueryService.GetAssetsCount(statusRequest, ct);
    }

    private async Task<IEnumerable<WorkflowStatuses>> GetWorkflowStatuses(StewardHubRootNodes stewardHubRootType, CancellationToken ct = default)
    {
        // All workflows are loaded into memory with ToListAsync and filtered afterwards; without
        // the workflows module an empty list is used and the query is not run.
        var workflows = await licenseModulesService.HasWorkflowsModule(ct)
            ? await workflowQueryProvider.GetAllWorkflowsQuery().ToListAsync(ct)
            : new List<Workflows>();

        // This runs even when the workflow list is empty, so an unsupported root throws
        // ArgumentException whether or not the workflows module is present.
        IEnumerable<string> categoryTypes = GetWorkflowCategoryType(stewardHubRootType);
        // A workflow qualifies if any one of its category types matches, and its statuses are
        // taken once even when several of its categories match; OrderBy is stable, so statuses
        // with equal Sort keep their workflow order.
        return workflows.Where(w => w.WorkflowsCategoryTypes.Any(wct => categoryTypes.Contains(wct.CategoryType)))
            .SelectMany(w => w.WorkflowStatuses)
            .OrderBy(ws => ws.Sort);
    }

    /// <summary>
    /// Maps a root to the workflow category type strings it accepts; only four roots are supported.
    /// </summary>
    private IEnumerable<string> GetWorkflowCategoryType(StewardHubRootNodes stewardHubRootType)
    {
        List<WorkflowCategoryType> categoryTypes = new();
        switch (stewardHubRootType)
        {
            case StewardHubRootNodes.Glossary:
                {
                    categoryTypes.Add(WorkflowCategoryType.Term);
                    // Glossary also takes Glossary-category workflows, as the section's status
                    // counts (WorkflowCategoryTools) do.
                    categoryTypes.Add(WorkflowCategoryType.Glossary);
                    break;
                }
            case StewardHubRootNodes.BusinessDomain:
                {
                    categoryTypes.Add(WorkflowCategoryType.BusinessDomain);
                    break;
                }
            case StewardHubRootNodes.DataDomain:
                {
                    categoryTypes.Add(WorkflowCategoryType.DataDomain);
                    break;
                }
            case StewardHubRootNodes.ReferenceData:
                {
                    categoryTypes.Add(WorkflowCategoryType.Lookup);
                    break;
                }
            // DataRoles, DataModel and any other root end up here; the menu tree never asks for
            // workflow nodes for DataRoles or DataModel.
            default:
                {
                    throw new ArgumentException("Given type is not valid");
                }
        }

        // Category types are compared as strings against each workflow's CategoryType values, so
        // this conversion must produce exactly those values for a match.
        return categoryTypes.Select(categoryType => WorkflowCategoryTypeEnum.TypeToString(categoryType));
    }
}
