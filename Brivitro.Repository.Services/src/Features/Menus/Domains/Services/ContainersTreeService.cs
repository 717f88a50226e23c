/*
 * Serves container trees for the menu. GetContainers loads the containers of a domain type and
 * maps them together with all workflow statuses. GetContainerItemsTree loads one container's items
 * and wraps them in a MenuTreeDTO with expanded node ids and a count. The expanded ids and the
 * count read containerItemsService.Folders after GetItems returns, so they use whatever folder
 * list that service holds at that point.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using static Brivitro.CommonModels.Models.Features.Domains.DomainType;
using static Brivitro.Repository.Services.Features.Domains.Enums.ContainerType;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Brivitro.Repository.Services.Features.Menus.Domains.Tools;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Tools;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Services;

public class ContainersTreeService : IContainersTreeService
{
    private readonly IContainersTreeQueryService domainsTreeQueryService;
    private readonly IContainerItemsService containerItemsService;
    private readonly IWorkflowStatusQueryService workflowStatusQueryService;

    public ContainersTreeService(IContainersTreeQueryService domainsTreeQueryService,
        IContainerItemsService containerItemsService, IWorkflowStatusQueryService workflowStatusQueryService)
    {
        this.domainsTreeQueryService = domainsTreeQueryService;
        this.containerItemsService = containerItemsService;
        this.workflowStatusQueryService = workflowStatusQueryService;
    }

    /// <summary>
    /// Returns null, not an empty sequence, when the query service returns null, and workflow
    /// statuses are fetched only after that check.
    /// </summary>
    public async Task<IEnumerable<MenuNodeDTO>> GetContainers(DomainTypeEnum domainType, bool fetchEditPermission, CancellationToken ct = default)
    {
        var domains = await domainsTreeQueryService.GetContainers(domainType, fetchEditPermission, ct);
        if (domains == null)
        {
            return null;
        }
        var workflows = await workflowStatusQueryService.GetAllStatuses(ct);
        return ContainerTools.Map(domains, workflows);
    }

    public async Task<MenuTreeDTO> GetContainerItemsTree(int id, ContainerTypeEnum containerType,
        ContainerTreeParameters treeParameters, CancellationToken ct = default)
    {
        var menu = new MenuTreeDTO();
        var items = await containerItemsService.GetItems(id, containerType, treeParameters, ct);
        // With no items, the MenuTreeDTO is returned as constructed, with no nodes, expanded ids
        // or count assigned here.
        if (items == null || !items.Any())
        {
            return menu;
        }

        // The default is applied only after GetItems has already received the original, possibly
        // null, parameters.
        treeParameters ??= new ContainerTreeParameters();
        menu.Nodes = items.ToList();
        // The caller's expanded ids and the folder-derived ids are combined by
        // ExpandedNodesHelper, and the count below depends on this result.
        menu.ExpandedNodesIds = ExpandedNodesHelper.GetExpandedNodesIDs(treeParameters.ExpandAllNodes, treeParameters.ExpandedNodesIds, GetExpandedNodes(treeParameters.ExpandAllNodes, containerItemsService.Folders));
        menu.Count = GetCount(menu);
        return menu;
    }

    /// <summary>
    /// Counts each folder as one node and adds its ObjectsCount only if that folder's Id is among
    /// the expanded ids, treating a null count as 0. Folders A with 5 objects (expanded) and B with
    /// 3 (collapsed) give 1 + 5 + 1 = 7.
    /// </summary>
    private int GetCount(MenuTreeDTO menu)
    {
        var count = 0;
        foreach (var node in containerItemsService.Folders)
        {
            count += 1;
            if (menu.ExpandedNodesIds.Contains(node.Id))
            {
                count += node.ObjectsCount.GetValueOrDefault();
            }
        }
        return count;
    }

    /// <summary>
    /// Null or empty folders give an empty list. Otherwise each folder goes through
    /// AppendNodeToExpandedResults with the expand-all flag.
    /// </summary>
    private List<string> GetExpandedNodes(bool expandAllNodes, IList<MenuNodeDTO> folders)
    {
        var results = new List<string>();
        if (folders == null || !folders.Any())
        {
            return results;
        }

        foreach (var folder in folders)
        {
            ExpandedNodesHelper.AppendNodeToExpandedResults(expandAllNodes, folder, results);
        }

        return results;
    }
}
