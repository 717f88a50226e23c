/*
 * Menu tree node holding an item code, a child list that starts empty, and a configuration that
 * stays null until set.
 */
using Brivitro.Application.Features.Menus.Enums;

namespace Brivitro.Application.Features.Menus.Models;

public class ApplicationMenuItemDTO
{
    public ApplicationMenuItemsEnum ItemCode { get; set; }
    public List<ApplicationMenuItemDTO> Children { get; set; } = [];
    public MenuItemConfiguration? Configuration { get; set; } = null;
}
