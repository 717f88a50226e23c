/*
 * Adds application-side settings to the shared entity type support: the value 270 for the
 * dependency sort, relationship sort and tree ordinal positions, and a single Data Dictionary menu
 * entry.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class EntityObjectTypeSupport : EntityObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 270;
        public int RelationshipObjectTypeSortPosition => 270;
        public string FolderIdentifier => TypeString + "F";
        public int TreeOridnalPosition => 270;

        /// <summary>
        /// Each read builds a new one-item list, so a caller that edits it changes only its own
        /// copy.
        /// </summary>
        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
