/*
 * Describes how an object type appears as a node in the dynamic menu tree: its folder identifier,
 * object type, database classes, ordinal position and the menu trees it belongs to.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Common.ObjectTypesSupport;

public interface IDynamicTreeNodeSupport
{
    public string FolderIdentifier { get; }

    public SharedObjectTypeEnum.ObjectType ObjectType { get; }

    public List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses { get; }

    public int TreeOridnalPosition { get; }

    public IList<MenuTreeType> MenuList { get; }
}
