using System.Collections.Generic;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.Features.Menus.Domains.Interfaces;
using Areas = Brivitro.Repository.EntityFrameworkModel.Models.Areas;

/// <summary>
/// Filters menu areas by visibility under the current permissions.
/// </summary>
public interface IVisibleMenuTreeAreasService
{
    /// <summary>
    /// Return menu areas that are in menus/trees (that are visible)
    /// But don't check if there are any visible objects there.
    /// </summary>
    List<int> GetEditableMenuAreas(List<Areas> allAreas, IEnumerable<PermissionsObjectFullModel> permissions);

    /// <summary>
    /// Checks if areas are visible in the context of currently given menu filtering
    /// Removes areas with no visible objects.
    /// </summary>
    /// <param name="allAreas">All database areas</param>
    /// <param name="filterAreas">Areas that contains only objects filtered by current menu filters</param>
    /// <returns>Areas that are not empty or are linked to objects filtered by current menu filtering</returns>
    Task<List<Areas>> GetVisibleMenuAreas(List<Areas> allAreas, List<Areas> filterAreas, IEnumerable<PermissionsObjectFullModel> permissions);
}
