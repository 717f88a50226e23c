/*
 * Optional display settings for a menu item. Each property stays null unless a configuration
 * callback sets it.
 */
namespace Brivitro.Application.Features.Menus.Models;

public class MenuItemConfiguration
{
    public string? DisplayName { get; set; } = null;
    public int? ItemId { get; set; } = null;
    public string? ItemIcon { get; set; } = null;
    public bool? IsGroup { get; set; } = null;
}
