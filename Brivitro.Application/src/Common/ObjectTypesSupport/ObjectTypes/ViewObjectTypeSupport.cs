/*
 * Adds application settings to the shared view type: position 4 for dependency, relationship and
 * tree ordering, folder identifier "VF", and the data dictionary menu.
 */
using Brivitro.Application.Features.Menus.Enums;
using System.Collections.Generic;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class ViewObjectTypeSupport : ViewObjectTypeSupportShared, IFeedbackSupport, IDependencySupport,
    IRelationshipSupport, IDynamicTreeNodeSupport
{
    public int DependencySortPosition => 4;

    public int RelationshipObjectTypeSortPosition => 4;

    public string FolderIdentifier => "VF";

    public int TreeOridnalPosition => 4;

    /// <summary>
    /// A new list is built on every read, so changes by a caller are not shared.
    /// </summary>
    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.DataDictionary,
    };
}
