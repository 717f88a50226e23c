/*
 * Adds application-side settings to the shared graph node type support: the value 5 for the
 * dependency sort, relationship sort and tree ordinal positions, and a single Data Dictionary menu
 * entry.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class GraphNodeObjectTypeSupport : GraphNodeObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 5;
        public int RelationshipObjectTypeSortPosition => 5;
        /// <summary>
        /// A fixed literal that is not derived from TypeString.
        /// </summary>
        public string FolderIdentifier => "GRAPHNODEF";
        public int TreeOridnalPosition => 5;

        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
