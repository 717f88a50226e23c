/*
 * Builds the menu subtree of glossary entries under one glossary and hides whatever the current
 * permissions do not allow. GetChildObjects loads the entries as flat rows through the glossaries
 * tree service and turns them depth-first into menu nodes. It then keeps only the terms that pass
 * the view, edit and workflow checks. Hidden ancestors of a kept term are replaced by placeholder
 * nodes so the term stays attached to the tree, and HasSubnodes on kept nodes is then recomputed
 * from what remains.
 */
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Application.Features.Workflows.Interfaces.Queries;
using Brivitro.Common.Enums;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.Services.Features.Menus.DTO;
using Brivitro.Repository.Services.Features.Menus.Extensions;
using Brivitro.Repository.Services.Features.Menus.Interfaces;
using RoleActionType = Brivitro.Persistence.Common.Enums.RoleActionType.RoleAction;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Services;
public class GlossaryEntriesMenuTreeService : IGlossaryEntriesMenuTreeService
{
    private IGlossaryEntriesPermissionService glossaryEntriesPermissionService;
    private IWorkflowStatusQueryService workflowStatusQueryService;
    private IUnitOfWork unitOfWork;
    /// <summary>
    /// Glossaries tree service passed to the constructor; it supplies the raw entry rows, the root
    /// nodes and the MenuTreeType stamped on every node.
    /// </summary>
    readonly IInMemoryMenuTreeObjectService nodesService;
    public GlossaryEntriesMenuTreeService(IGlossariesMenuTreeService nodesService, IGlossaryEntriesPermissionService glossaryEntriesPermissionService, IWorkflowStatusQueryService workflowStatusQueryService, IUnitOfWork unitOfWork)
    {
        this.glossaryEntriesPermissionService = glossaryEntriesPermissionService;
        this.workflowStatusQueryService = workflowStatusQueryService;
        this.unitOfWork = unitOfWork;
        this.nodesService = nodesService;
    }

    public bool AddEmptyRootNodes => nodesService.AddEmptyRootNodes;

    public async Task<IEnumerable<MenuNodeDTO>> GetChildObjects(int? rootObjectId, bool isLinkingTree, CancellationToken ct = default)
    {
        List<MenuNodeDTO> glossaryEntryNodes = [];
        IEnumerable<EntryTreeQueryModel> glossaryEntryNodesData = await InitializeMenuTree(rootObjectId, glossaryEntryNodes, ct);
        // rootObjectId must have a value: InitializeMenuTree runs first, but a null id throws here
        // when the permissions are fetched.
        IEnumerable<PermissionsObjectFullModel> objectsPermissions = await GetTermPermissionsByGlossaryId(rootObjectId!.Value);
        HashSet<int> visibleNodes = await GetVisibleTermIds(isLinkingTree, glossaryEntryNodesData, objectsPermissions, ct);
        return AnomizeNotVisibleNodes(glossaryEntryNodes, visibleNodes);
    }

    /// <summary>
    /// Delegates to the glossaries tree service and maps its results to menu nodes of that
    /// service's tree type.
    /// </summary>
    public async Task<List<MenuNodeDTO>> GetRootObjects(bool fetchEditPermission, bool fetchOnlyWithEditPermission, CancellationToken cancellationToken = default)
        => (await nodesService.GetRootObjects(fetchEditPermission, fetchOnlyWithEditPermission, cancellationToken)).SelectMenuNodeDTO(nodesService.MenuTreeType).ToList();

    private async Task<IEnumerable<EntryTreeQueryModel>> InitializeMenuTree(int? rootObjectId, List<MenuNodeDTO> result, CancellationToken ct)
    {
        var childObjects = await nodesService.GetChildObjects(rootObjectId, filterByEditPermission: false, ct: ct);
        var groups = childObjects.GroupBy(x => x.ParentId);
        // Terms with no ParentId belong directly to the glossary, so the walk starts from the
        // null key when such a group exists; otherwise it starts from the glossary id.
        var parentEntryId = groups.Any(x => !x.Key.HasValue) ? null : rootObjectId;
        // Statuses are loaded once and passed down the whole recursion rather than per node.
        IEnumerable<WorkflowStatuses>? workflowStatuses = await workflowStatusQueryService.GetAllStatuses(ct);
        // Top-level nodes get "G_" plus the glossary id as their MenuParentId.
        PrepareData(groups, parentEntryId, 1, result, $"G_{rootObjectId}", workflowStatuses);
        return childObjects;
    }

    private void PrepareData(IEnumerable<IGrouping<int?, EntryTreeQueryModel>>? groups, int? parentEntryId, int nestingLevel, IList<MenuNodeDTO> result, string menuParentId, IEnumerable<WorkflowStatuses> workflowStatuses)
    {
        if (groups == null)
        {
            return;
        }

        // Depth-first walk: each entry is added right before its own descendants, so result ends
        // up in pre-order, with siblings sorted by OrdinalPosition, then Title.
        foreach (var child in groups.Where(x => x.Key == parentEntryId))
        {
            foreach (var entry in child.OrderBy(x => x.OrdinalPosition).ThenBy(x => x.Title))
            {
                var entryNode = entry.SelectEntryDTOBuilder(menuParentId, nodesService.MenuTreeType, workflowStatuses);
                // A node has subnodes when some group is keyed by its entry id.
                entryNode.HasSubnodes = groups.Any(x => x.Key == entry.Id);

                result.Add(entryNode);

                // Children link to this node through its generated menu Id, not through its entry
                // id.
                PrepareData(groups, entry.Id, nestingLevel + 1, result, entryNode.Id, workflowStatuses);
            }
        }
    }

    private List<MenuNodeDTO> AnomizeNotVisibleNodes(List<MenuNodeDTO> allNodes, HashSet<int> visibleTermIds)
    {
        // No visible term means an empty tree, with no placeholders either.
        if (visibleTermIds?.Any() == false)
        {
            return new();
        }
        var visibleNodes = allNodes.Where(x => visibleTermIds.Contains(x.ObjectId.Value)).ToList();
        // result starts with the visible nodes in tree order; placeholders are appended as they
        // are found.
        var result = new List<MenuNodeDTO>(visibleNodes);
        foreach (var visibleNode in visibleNodes)
        {
            AnomizeParentNode(visibleNode, allNodes, result);
        }

        // Runs only after every placeholder is in place, since HasSubnodes depends on the final
        // MenuParentId links.
        foreach (var visibleNode in visibleNodes)
        {
            ProccessHasSubnodes(visibleNode, result);
        }

        return result;
    }

    /// <summary>
    /// Walks up from a visible node and turns each hidden ancestor into a placeholder, changing the
    /// shared node objects in place. Example: for visible C under hidden B under hidden A at top
    /// level, C's walk anonymizes and adds B, then A, and stops at A because its ParentId is null.
    /// </summary>
    private static void AnomizeParentNode(MenuNodeDTO cursorNode, List<MenuNodeDTO> allNodes, List<MenuNodeDTO> collector)
    {
        if (!cursorNode.ParentId.HasValue)
        {
            return;
        }

        // The parent is already in the collector, either visible or as a placeholder, so the chain
        // above it has been handled.
        if (collector.Any(x => x.Id == cursorNode.MenuParentId))
        {
            return;
        }

        var parentNode = allNodes.FirstOrDefault(x => x.ObjectId == cursorNode.ParentId);
        // No listed node carries the parent's ObjectId, so there is nothing to replace.
        if (parentNode is null)
        {
            return;
        }

        // Children are matched by the parent's real ObjectId, so this must run before AnomizeNode
        // sets it to -1.
        var siblingNodes = allNodes.Where(x => x.ParentId == parentNode.ObjectId).ToList();

        AnomizeNode(parentNode);

        collector.Add(parentNode);
        // AnomizeNode gave the parent a new Id, so all of its children, visible or hidden, are
        // re-pointed to it; this is what lets the collector check above match on later walks.
        siblingNodes.ForEach(x => x.MenuParentId = parentNode.Id);

        AnomizeParentNode(parentNode, allNodes, collector);
    }

    private static void AnomizeNode(MenuNodeDTO node)
    {
        // ObjectId -1 marks a placeholder, which HasAnyPermittedChild does not count as a
        // permitted child.
        node.ObjectId = -1;
        node.DisplayName = "Restricted access";
        // The new Id replaces the node's menu Id, which is why AnomizeParentNode re-points the
        // children afterwards.
        node.Id = Guid.NewGuid().ToString();
        node.HasEditPermission = false;
        node.WorkflowStatus = null;
    }

    /// <summary>
    /// Only visible nodes are passed here, so placeholders keep the HasSubnodes value set in
    /// PrepareData.
    /// </summary>
    private static void ProccessHasSubnodes(MenuNodeDTO cursorNode, List<MenuNodeDTO> nodes)
        => cursorNode.HasSubnodes = HasAnyPermittedChild(cursorNode, nodes);

    /// <summary>
    /// True when some descendant, reached through MenuParentId links, has a positive ObjectId;
    /// children whose ObjectId is not positive, such as placeholders (-1), only carry the search
    /// one level deeper.
    /// </summary>
    private static bool HasAnyPermittedChild(MenuNodeDTO cursorNode, IEnumerable<MenuNodeDTO> nodes)
    {
        var childs = nodes.Where(x => x.MenuParentId == cursorNode.Id);
        if (childs.Any(x => x.ObjectId > 0))
        {
            return true;
        }

        foreach (var child in childs)
        {
            if (HasAnyPermittedChild(child, nodes))
            {
                return true;
            }
        }

        return false;
    }

    private Task<IEnumerable<PermissionsObjectFullModel>> GetTermPermissionsByGlossaryId(int glossaryId)
    {
        return glossaryEntriesPermissionService.GetObjectsFullPermissionsByGlossaryAsync(glossaryId);
    }

    private async Task<HashSet<int>> GetVisibleTermIds(bool isLinkingTree, IEnumerable<EntryTreeQueryModel> nodes, IEnumerable<PermissionsObjectFullModel> termPermissions, CancellationToken ct = default)
    {
        var publishedWorkflowStatusIds = await unitOfWork.WorkflowStatusesRepository.GetPublishedStatusIds(ct);
        // Example: a term with view permission in a published status is shown in the normal tree,
        // but in the linking tree only with edit permission. In an unpublished status it needs
        // edit permission in both trees, and with no status, view permission alone is enough.
        Func<EntryTreeQueryModel, bool> shouldBeVisible = node =>
        {
            if (!CheckIfHasViewPermission(node.Id, termPermissions))
            {
                return false;
            }

            if (!node.WorkflowStatusId.HasValue)
            {
                return true;
            }

            if (!publishedWorkflowStatusIds.Contains(node.WorkflowStatusId.Value))
            {
                return CheckIfHasEditPermission(node.Id, termPermissions);
            }


            return !isLinkingTree || CheckIfHasEditPermission(node.Id, termPermissions);
        };

        return nodes.Where(shouldBeVisible).Select(node => node.Id).ToHashSet();
    }

    private bool CheckIfHasViewPermission(int termId, IEnumerable<PermissionsObjectFullModel> termPermissions)
        => PermissionTools.IsPermittedToAction(RoleActionType.DocumentationView, termPermissions, termId);

    private bool CheckIfHasEditPermission(int termId, IEnumerable<PermissionsObjectFullModel> termPermissions)
        => PermissionTools.IsPermittedToAction(RoleActionType.DocumentationEdit, termPermissions, termId);

}
