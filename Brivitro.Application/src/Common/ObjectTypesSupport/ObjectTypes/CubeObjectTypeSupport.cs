/*
 * Extends the shared cube type with sort ranks, a tree folder and position, and a data dictionary
 * menu entry.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class CubeObjectTypeSupport : CubeObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport,
    IDynamicTreeNodeSupport
{
    /// <summary>
    /// All three positions are 8, the lowest value among the types in this document.
    /// </summary>
    public int DependencySortPosition => 8;
    public int RelationshipObjectTypeSortPosition => 8;

    public string FolderIdentifier => $"{TypeString}F";
    public int TreeOridnalPosition => 8;

    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.DataDictionary
    };
}
