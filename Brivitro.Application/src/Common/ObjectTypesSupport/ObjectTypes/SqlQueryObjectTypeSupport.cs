/*
 * Adds application-side settings to the shared SQL query type support: the value 200 for the
 * dependency sort, relationship sort and tree ordinal positions, and a single Data Dictionary menu
 * entry.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class SqlQueryObjectTypeSupport : SqlQueryObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 200;
        public int RelationshipObjectTypeSortPosition => 200;
        /// <summary>
        /// A fixed literal rather than TypeString plus "F".
        /// </summary>
        public string FolderIdentifier => "SQF";
        public int TreeOridnalPosition => 200;

        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
