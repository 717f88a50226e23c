/*
 * Adds application-side settings to the shared search index type support: the value 7 for the
 * dependency sort, relationship sort and tree ordinal positions, and a single Data Dictionary menu
 * entry.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class SearchIndexObjectTypeSupport : SearchIndexObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 7;
        public int RelationshipObjectTypeSortPosition => 7;
        /// <summary>
        /// A fixed literal that is not derived from TypeString.
        /// </summary>
        public string FolderIdentifier => "SEARCHINDEXF";
        public int TreeOridnalPosition => 7;

        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
