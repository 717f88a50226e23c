/*
 * Extends the shared data change tracking type with dependency and relationship sort ranks, a
 * fixed tree folder id and position, and a data dictionary menu entry.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class DataChangeTrackingObjectTypeSupport : DataChangeTrackingObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport,
    IDynamicTreeNodeSupport
{
    /// <summary>
    /// The same value, 322, is also used for the tree position below.
    /// </summary>
    public int DependencySortPosition => 322;
    public int RelationshipObjectTypeSortPosition => 322;

    public string FolderIdentifier => "DCTF";
    public int TreeOridnalPosition => 322;

    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.DataDictionary,
    };
}
