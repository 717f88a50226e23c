/*
 * Adds tree settings to the shared visualization type: tree position 502 and the reporting menu;
 * it has no dependency or relationship support.
 */
using Brivitro.Application.Features.Menus.Enums;
using System.Collections.Generic;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class VisuzalizationObjectTypeSupport : VisualizationObjectTypeSupportShared, IFeedbackSupport, IDynamicTreeNodeSupport
{
    /// <summary>
    /// Derived from the inherited TypeString with "F" appended, as the topic type does.
    /// </summary>
    public string FolderIdentifier => TypeString + "F";

    public int TreeOridnalPosition => 502;

    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.Reporting,
    };
}
