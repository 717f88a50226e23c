/*
 * Gives the shared dashboard type a tree folder and position under the reporting menu, with no
 * dependency or relationship rank.
 */
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class DashboardObjectTypeSupport : DashboardObjectTypeSupportShared, IFeedbackSupport, IDynamicTreeNodeSupport
{
    public string FolderIdentifier => $"{TypeString}F";
    public int TreeOridnalPosition => 400;

    /// <summary>
    /// A new list is built on each read, so edits to one result do not carry over.
    /// </summary>
    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.Reporting
    };
}
