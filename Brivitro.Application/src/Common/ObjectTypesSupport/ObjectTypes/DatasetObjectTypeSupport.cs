/*
 * Extends the shared dataset type with a tree folder and position and a dependency rank; it gives
 * no relationship rank.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class DatasetObjectTypeSupport : DatasetObjectTypeSupportShared, IFeedbackSupport, IDynamicTreeNodeSupport, IDependencySupport
{
    public string FolderIdentifier => "DF";
    public int TreeOridnalPosition => 300;
    public int DependencySortPosition => 300;

    /// <summary>
    /// Names both the reporting and data dictionary menus, the only type in this document with more
    /// than one.
    /// </summary>
    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.Reporting,
        MenuTreeType.DataDictionary
    };
}
