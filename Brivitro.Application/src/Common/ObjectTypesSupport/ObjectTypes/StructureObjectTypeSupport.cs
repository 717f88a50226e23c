/*
 * Adds application settings to the shared structure type: position 10 for dependency, relationship
 * and tree ordering, folder identifier "SF", and the data dictionary menu.
 */
using Brivitro.Application.Features.Menus.Enums;
using System.Collections.Generic;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class StructureObjectTypeSupport : StructureObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport, IDynamicTreeNodeSupport
{
    public int DependencySortPosition => 10;

    public int RelationshipObjectTypeSortPosition => 10;

    public string FolderIdentifier => "SF";

    public int TreeOridnalPosition => 10;

    /// <summary>
    /// A new list is built on every read, so changes by a caller are not shared.
    /// </summary>
    public IList<MenuTreeType> MenuList => new List<MenuTreeType> 
    {
        MenuTreeType.DataDictionary,
    };
}
