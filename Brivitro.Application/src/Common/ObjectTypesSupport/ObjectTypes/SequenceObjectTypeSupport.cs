/*
 * Adds application-side settings to the shared sequence type support: the value 57 for the
 * dependency sort, relationship sort and tree ordinal positions, and a single Data Dictionary menu
 * entry.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class SequenceObjectTypeSupport : SequenceObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 57;
        public int RelationshipObjectTypeSortPosition => 57;
        /// <summary>
        /// Appends "F" to the inherited TypeString, so it follows whatever the shared base returns.
        /// </summary>
        public string FolderIdentifier => TypeString + "F";
        public int TreeOridnalPosition => 57;
        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
