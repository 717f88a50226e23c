/*
 * Adds application settings to the shared SQL script type: position 201 for both dependency and
 * tree ordering, folder identifier "SQLSCRIPTF", and the data dictionary menu.
 */
using Brivitro.Application.Features.Menus.Enums;
using System.Collections.Generic;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes;

public class SqlScriptObjectTypeSupport : SqlScriptObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IDynamicTreeNodeSupport
{
    public int DependencySortPosition => 201;

    public string FolderIdentifier => "SQLSCRIPTF";

    public int TreeOridnalPosition => 201;

    /// <summary>
    /// A new list is built on every read, so a caller may change it without affecting others.
    /// </summary>
    public IList<MenuTreeType> MenuList => new List<MenuTreeType>
    {
        MenuTreeType.DataDictionary,
    };
}
