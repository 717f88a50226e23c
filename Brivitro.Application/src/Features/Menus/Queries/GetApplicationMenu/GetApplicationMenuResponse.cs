/*
 * The menu response is itself the list of top-level items. AddToResponse appends an item only when
 * its condition is true and returns the same list for chaining.
 */
using Brivitro.Application.Features.Menus.Models;

namespace Brivitro.Application.Features.Menus.Queries.GetApplicationMenu;

public class GetApplicationMenuResponse: List<ApplicationMenuItemDTO>
{
    public object MenuItems { get; internal set; } = null;

    public GetApplicationMenuResponse AddToResponse(ApplicationMenuItemDTO item, bool condition = true) 
    {
        if (condition)
            Add(item);

        return this;
    }
}
