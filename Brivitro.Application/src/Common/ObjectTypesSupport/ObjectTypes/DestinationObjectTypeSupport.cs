/*
 * Adds application-side settings to the shared destination type support: the value 321 for the
 * dependency sort, relationship sort and tree ordinal positions, and a single Data Dictionary menu
 * entry.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class DestinationObjectTypeSupport : DestinationObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 321;
        public int RelationshipObjectTypeSortPosition => 321;
        /// <summary>
        /// Appends "F" to the inherited TypeString, so this identifier changes whenever the shared
        /// base's TypeString does.
        /// </summary>
        public string FolderIdentifier => TypeString + "F";
        public int TreeOridnalPosition => 321;

        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
