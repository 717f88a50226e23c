/*
 * Chooses which menu areas a user may edit or see from their permissions. GetEditableMenuAreas
 * keeps the ids of areas where DocumentationEdit is permitted. GetVisibleMenuAreas checks each
 * filtered area with the injected visibility calculator and adds every visible area's chain of
 * ancestors from the full list, so the tree stays connected up to its roots. Both return an empty
 * list when any input is null or empty.
 */
using System.Linq;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Menus.Domains;
using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;

public class VisibleMenuTreeAreasService(IAssetVisibilityCalculator assetVisibilityCalculator)
    : IVisibleMenuTreeAreasService
{
    private readonly IAssetVisibilityCalculator assetVisibilityCalculator = assetVisibilityCalculator;

    /// <summary>
    /// Returns list of area ids which are marked as editable.
    /// </summary>
    /// <param name="allAreas">All Areas</param>
    /// <param name="permissions">Permissions</param>
    public List<int> GetEditableMenuAreas(List<Areas> allAreas, IEnumerable<PermissionsObjectFullModel> permissions)
    {
        if (allAreas.IsNullOrEmpty() || permissions.IsNullOrEmpty())
        {
            return new List<int>();
        }

        return allAreas
            .Where(area =>
                Application.Features.Permissions.Tools.PermissionTools
                .IsPermittedToAction(RoleActionType.RoleAction.DocumentationEdit, permissions, area.AreaId))
            .Select(area => area.AreaId)
            .ToList();
    }

    /// <summary>
    /// Checks which Areas are visible and returns a list with results.
    /// Visible folders also contains their visible parents.
    /// </summary>
    /// <param name="allAreas">All Areas</param>
    /// <param name="filterAreas">Filtered Areas</param>
    /// <param name="permissions">Permissions</param>
    public async Task<List<Areas>> GetVisibleMenuAreas(List<Areas> allAreas, List<Areas> filterAreas,
        IEnumerable<PermissionsObjectFullModel> permissions)
    {
        if (allAreas.IsNullOrEmpty() || filterAreas.IsNullOrEmpty() || permissions.IsNullOrEmpty())
        {
            return new List<Areas>();
        }

        var visibleAreas = new HashSet<Areas>();

        // Null entries are skipped. An area already in the set, for example one added earlier as a
        // parent, is not checked again.
        foreach (var area in filterAreas.Where(a => a != null))
        {
            if (visibleAreas.Contains(area))
            {
                continue;
            }

            // Ancestors added by InsertParent are not put through this check themselves.
            if (await CheckIfAreaIsVisible(area, permissions))
            {
                visibleAreas.Add(area);
                InsertParent(allAreas, visibleAreas, area);
            }
        }

        return visibleAreas.ToList();
    }

    /// <summary>
    /// The id from the loaded WorkflowStatus navigation is used first; when it is null, the
    /// WorkflowStatusId column is used instead.
    /// </summary>
    private Task<bool> CheckIfAreaIsVisible(Areas area, IEnumerable<PermissionsObjectFullModel> permissions)
        => assetVisibilityCalculator.CheckVisibility(
            SharedObjectTypeEnum.ObjectType.Area,
            area.AreaId,
            area.WorkflowStatus?.WorkflowStatusId ?? area.WorkflowStatusId,
            permissions);

    /// <summary>
    /// Walks up ParentAreaId one level per call. The walk stops at a root, at a parent missing from
    /// input, or at a parent already in the set, which also ends it on a cycle. Example: area 5
    /// with parent 3, whose parent 1 is a root, adds 3 and then 1.
    /// </summary>
    private static void InsertParent(IList<Areas> input, HashSet<Areas> areas, Areas area)
    {
        if (!area.ParentAreaId.HasValue)
        {
            return;
        }

        // If several areas share this id, only the first one in input is used.
        var parentArea = input.FirstOrDefault(x => x.AreaId == area.ParentAreaId);
        if (parentArea == null || areas.Contains(parentArea))
        {
            return;
        }

        areas.Add(parentArea);
        InsertParent(input, areas, parentArea);
    }
}
