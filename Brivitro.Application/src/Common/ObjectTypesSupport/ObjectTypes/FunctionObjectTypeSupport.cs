/*
 * Gives the shared function type support the value 51 as both its dependency sort and tree ordinal
 * position. It uses the fixed folder identifier "FF" and a Data Dictionary menu entry.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class FunctionObjectTypeSupport : FunctionObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 51;
        public string FolderIdentifier => "FF";
        public int TreeOridnalPosition => 51;
        /// <summary>
        /// Each read returns a fresh list holding one entry.
        /// </summary>
        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
