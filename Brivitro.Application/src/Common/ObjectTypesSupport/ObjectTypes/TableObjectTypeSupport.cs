/*
 * Adds application settings to the shared table type: position 2 for dependency, relationship and
 * tree ordering, folder identifier "TF", and the data dictionary menu.
 */
using Brivitro.Application.Features.Menus.Enums;
using System.Collections.Generic;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class TableObjectTypeSupport : TableObjectTypeSupportShared, IFeedbackSupport, IDependencySupport,
    IRelationshipSupport, IDynamicTreeNodeSupport
{
    public int DependencySortPosition => 2;

    public int RelationshipObjectTypeSortPosition => 2;

    public string FolderIdentifier => "TF";

    public int TreeOridnalPosition => 2;

    /// <summary>
    /// A new list is built on every read, so changes by a caller are not shared.
    /// </summary>
    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.DataDictionary,
    };
}
