/*
 * Adds tree settings to the shared term type: folder identifier "TERMF", tree position 10, and the
 * glossaries menu; it has no dependency or relationship support.
 */
using Brivitro.Application.Features.Menus.Enums;
using System.Collections.Generic;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class TermObjectTypeSupport : TermObjectTypeSupportShared, IFeedbackSupport, IDynamicTreeNodeSupport
{
    public string FolderIdentifier => "TERMF";

    public int TreeOridnalPosition => 10;

    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.Glossaries,
    };
}
