/*
 * Fluent builder for one menu item. The constructor fixes the item code, while SetConfiguration
 * and the AppendChild methods change the same model and return the builder for chaining. Build
 * hands out that model itself, not a copy, so later calls on the builder still change an already
 * built item.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Application.Features.Menus.Models;

namespace Brivitro.Application.Features.Menus.Builders;

public class ApplicationMenuItemDTOBuilder
{
    private readonly ApplicationMenuItemDTO model;

    public ApplicationMenuItemDTOBuilder(ApplicationMenuItemsEnum code)
    {
        model = new ApplicationMenuItemDTO
        {
            ItemCode = code
        };
    }

    public ApplicationMenuItemDTO Build()
    {
        return model;
    }

    /// <summary>
    /// Each call replaces any earlier configuration with a fresh object before the callback fills
    /// it, so two calls don't merge their settings.
    /// </summary>
    public ApplicationMenuItemDTOBuilder SetConfiguration(Action<MenuItemConfiguration> configurationSetter)
    {
        model.Configuration = new MenuItemConfiguration();

        configurationSetter(model.Configuration);

        return this;
    }

    /// <summary>
    /// Builds a bare child that has only its code: no configuration and no children.
    /// </summary>
    public ApplicationMenuItemDTOBuilder AppendChild(ApplicationMenuItemsEnum code, bool condition = true)
    {
        var child = new ApplicationMenuItemDTOBuilder(code).Build();
        
        return AppendChild(child, condition);
    }

    public ApplicationMenuItemDTOBuilder AppendChild(ApplicationMenuItemDTO child, bool condition = true)
    {
        return AppendChildren(new[] { child }, condition);
    }

    /// <summary>
    /// Both AppendChild overloads end here. When condition is false the children are ignored, which
    /// lets callers chain optional items without branching.
    /// </summary>
    public ApplicationMenuItemDTOBuilder AppendChildren(IEnumerable<ApplicationMenuItemDTO> children, bool condition = true)
    {
        if (condition)
        {
            model.Children.AddRange(children);
        }

        return this;
    }
}
