/*
 * Turns a flat list of lookup entries into a depth-first ordered list of menu nodes, and passes
 * root listings straight through to the node service. GetChildObjects loads the entries under a
 * root, groups them by ParentId and fetches workflow statuses once. PrepareData then recurses
 * through the groups, so each node is followed immediately by its descendants.
 */
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Extensions;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using static Brivitro.Repository.Services.Features.Menus.Enums.DataDictionaryFiltersEnum;
using Brivitro.Repository.Services.Features.Menus.TreeOptimizing;
using Brivitro.Repository.Services.Features.Menus.Tools;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Services;

public class LookupsMenuTreeService : ILookupsMenuTreeService
{
    private readonly IInMemoryMenuTreeObjectService nodesService;
    private readonly IWorkflowStatusQueryService workflowStatusQueryService;

    public LookupsMenuTreeService(IReferencesDataMenuTreeService nodesService, IWorkflowStatusQueryService workflowStatusQueryService)
    {
        this.nodesService = nodesService;
        this.workflowStatusQueryService = workflowStatusQueryService;
    }

    public bool AddEmptyRootNodes => nodesService.AddEmptyRootNodes;

    public async Task<IEnumerable<MenuNodeDTO>> GetChildObjects(int? rootObjectId, bool isLinkingTree, CancellationToken ct = default)
    {
        List<MenuNodeDTO> result = new List<MenuNodeDTO>();
        List<EntryTreeQueryModel> objects = await nodesService.GetChildObjects(rootObjectId, isLinkingTree, ct);
        var groups = objects.GroupBy(x => x.ParentId);

        // Entries with a null ParentId are top-level, and if any exist the walk starts from them;
        // otherwise it starts from rootObjectId. For example, with parents 5 and 7 and
        // rootObjectId 5, the walk starts at the group keyed 5.
        int? parentEntryId = groups.Any(x => !x.Key.HasValue) ? null : rootObjectId;

        // Statuses are loaded once and handed down the whole recursion instead of per node.
        var statuses = await workflowStatusQueryService.GetAllStatuses(ct);

        // Top-level nodes get "G_" plus the root id as their menu parent id, for example G_12 for
        // root 12; deeper nodes use their parent node's Id.
        PrepareData(groups, parentEntryId, 1, result, $"G_{rootObjectId}", statuses);

        return result;

    }

    public async Task<List<MenuNodeDTO>> GetRootObjects(bool fetchEditPermission,bool fetchOnlyWithEditPermission, CancellationToken cancellationToken = default)
    {

        var list = await nodesService.GetRootObjects(fetchEditPermission,fetchOnlyWithEditPermission, cancellationToken);
        return list
            .SelectMenuNodeDTO(nodesService.MenuTreeType)
            .ToList();
    }

    /// <summary>
    /// Appends every entry whose ParentId equals parentEntryId, then recurses with that entry's Id
    /// as the new parent, so parents always precede their children in result. A null groups adds
    /// nothing.
    /// </summary>
    private void PrepareData(IEnumerable<IGrouping<int?, EntryTreeQueryModel>> groups,
        int? parentEntryId,
        int nestingLevel,
        IList<MenuNodeDTO> result,
        string menuParentId,
        IEnumerable<EntityFrameworkModel.Models.WorkflowStatuses> workflowStatuses)
    {
        if (groups == null)
        {
            return;
        }

        foreach (var item in groups.Where(x => x.Key == parentEntryId))
        {
            // Siblings are ordered by OrdinalPosition, with ties broken by Name.
            foreach (var entry in item.OrderBy(x => x.OrdinalPosition).ThenBy(x => x.Name))
            {
                var nodeDTO = DataDictionaryMenuNodeDTOExtensions.SelectEntryDTOBuilder(entry, menuParentId,
                    nodesService.MenuTreeType, workflowStatuses);

                // An entry has subnodes exactly when some group is keyed by its Id.
                nodeDTO.HasSubnodes = groups.Any(x => x.Key == entry.Id);
                result.Add(nodeDTO);
                PrepareData(groups, entry.Id, nestingLevel + 1, result, nodeDTO.Id, workflowStatuses);
            }
        }
    }
}
