/*
 * Gives the shared program type support the value 54 as both its dependency sort and tree ordinal
 * position. It has a Data Dictionary menu entry and no relationship position.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class ProgramObjectTypeSupport : ProgramObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 54;
        /// <summary>
        /// Appends "F" to the TypeString inherited from the shared base.
        /// </summary>
        public string FolderIdentifier => TypeString + "F";
        public int TreeOridnalPosition => 54;
        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
