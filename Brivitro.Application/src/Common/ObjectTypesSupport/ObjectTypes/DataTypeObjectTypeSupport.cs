/*
 * Extends the shared data type type with sort ranks, a fixed folder id, a tree position and a data
 * dictionary menu entry.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class DataTypeObjectTypeSupport : DataTypeObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport,
    IDynamicTreeNodeSupport
{
    /// <summary>
    /// No integer lies between this 56 and the API type's 55, so the two are adjacent in dependency
    /// and tree ordering unless another type reuses either value.
    /// </summary>
    public int DependencySortPosition => 56;
    public int RelationshipObjectTypeSortPosition => 56;

    public string FolderIdentifier => "DATATYPEF";
    public int TreeOridnalPosition => 56;

    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.DataDictionary,
    };
}
