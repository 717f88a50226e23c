/*
 * Extends the shared API type with a dependency sort rank, a tree folder and position, and one
 * data dictionary menu entry.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class APIObjectTypeSupport : APIObjectTypeSupportShared,
    IFeedbackSupport, IDependencySupport, IDynamicTreeNodeSupport
{
    public int DependencySortPosition => 55;

    /// <summary>
    /// Appends "F" to the inherited TypeString, so the folder id changes whenever TypeString does.
    /// </summary>
    public string FolderIdentifier => $"{TypeString}F";
    public int TreeOridnalPosition => 55;

    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.DataDictionary
    };
}
