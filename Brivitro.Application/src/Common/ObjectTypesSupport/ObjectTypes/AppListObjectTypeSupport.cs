/*
 * Extends the shared app list type with dependency and relationship sort ranks, a fixed tree
 * folder id and position, and a data dictionary menu entry.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class AppListObjectTypeSupport : AppListObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport,
    IDynamicTreeNodeSupport
{
    public int DependencySortPosition => 250;
    public int RelationshipObjectTypeSortPosition => 250;
    
    /// <summary>
    /// A fixed literal, unlike the types that build their folder id from TypeString.
    /// </summary>
    public string FolderIdentifier => "APPLISTF";
    public int TreeOridnalPosition => 250;

    public IList<MenuTreeType> MenuList => new List<MenuTreeType>()
    {
        MenuTreeType.DataDictionary,
    };
}
