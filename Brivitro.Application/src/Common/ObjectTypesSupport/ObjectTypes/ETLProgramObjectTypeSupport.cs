/*
 * Gives the shared ETL program type support the value 53 as both its dependency sort and tree
 * ordinal position. It uses a fixed folder literal and a Data Dictionary menu entry, and has no
 * relationship position.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class ETLProgramObjectTypeSupport : ETLProgramObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 53;
        /// <summary>
        /// A fixed literal that does not follow TypeString.
        /// </summary>
        public string FolderIdentifier => "ETLPROGRAMF";
        public int TreeOridnalPosition => 53;

        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
