/*
 * Adds application-side settings to the shared graph edge type support: the value 6 for the
 * dependency sort, relationship sort and tree ordinal positions, and a single Data Dictionary menu
 * entry.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class GraphEdgeObjectTypeSupport : GraphEdgeObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 6;
        public int RelationshipObjectTypeSortPosition => 6;
        /// <summary>
        /// A fixed literal that is not derived from TypeString.
        /// </summary>
        public string FolderIdentifier => "GRAPGHEDGEF";
        public int TreeOridnalPosition => 6;

        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
