/*
 * Gives the shared procedure type support the value 50 as both its dependency sort and tree
 * ordinal position. It uses the fixed folder identifier "PF" and a Data Dictionary menu entry.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class ProcedureObjectTypeSupport: ProcedureObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 50;
        public string FolderIdentifier => "PF";
        public int TreeOridnalPosition => 50;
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
