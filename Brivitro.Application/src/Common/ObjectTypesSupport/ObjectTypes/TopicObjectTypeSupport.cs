/*
 * Adds application settings to the shared topic type: position 60 for dependency, relationship and
 * tree ordering, and the data dictionary menu.
 */
using Brivitro.Application.Features.Menus.Enums;
using System.Collections.Generic;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class TopicObjectTypeSupport : TopicObjectTypeSupportShared, IFeedbackSupport, IDependencySupport,
    IRelationshipSupport, IDynamicTreeNodeSupport
{
    public int DependencySortPosition => 60;
    public int RelationshipObjectTypeSortPosition => 60;

    /// <summary>
    /// Derived from the inherited TypeString, so it follows that value, with "F" appended.
    /// </summary>
    public string FolderIdentifier => TypeString + "F";

    public int TreeOridnalPosition => 60;

    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.DataDictionary,
    };
}
