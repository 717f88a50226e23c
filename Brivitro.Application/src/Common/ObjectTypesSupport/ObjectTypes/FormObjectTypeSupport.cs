/*
 * Adds application-side settings to the shared form type support: the value 251 for the dependency
 * sort, relationship sort and tree ordinal positions, and a single Data Dictionary menu entry.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.Application.Features.Menus.Enums;
using Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

namespace Brivitro.Application.Common.ObjectTypesSupport.ObjectTypes
{
    public class FormObjectTypeSupport: FormObjectTypeSupportShared, IFeedbackSupport, IDependencySupport, IRelationshipSupport, IDynamicTreeNodeSupport
    {
        public int DependencySortPosition => 251;
        public int RelationshipObjectTypeSortPosition => 251;
        /// <summary>
        /// Appends "F" to the inherited TypeString instead of using a literal.
        /// </summary>
        public string FolderIdentifier => TypeString + "F";
        public int TreeOridnalPosition => 251;
        public IList<MenuTreeType> MenuList => new List<MenuTreeType>(1)
        {
            MenuTreeType.DataDictionary
        };
    }
}
#nullable disable
