/*
 * Adds selection state and the linked object's identity to a term row, for lists where terms are
 * checked or unchecked against one object or element.
 */
using Brivitro.Model.Data.BusinessGlossary.Interfaces;
using Brivitro.Model.Data.Interfaces;
using System.Data.Common;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class TermObjectWithLinkExtended : TermObjectWithLink, ILinkDefined, ISelectable
    {
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public int? ElementId { get; set; }
        public bool IsSelected { get; set; }
        public bool IsDeleted { get => !IsSelected; set => IsSelected = !value; }
        public bool IsCurrentlyAdded { get; private set; }
        public bool IsModified { get; set; }
        public bool IsInitialized { get; set; }
        public bool IsDataChanged => MappingId != null ? !IsSelected : IsSelected;

        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);
            // A term with an existing mapping starts selected and counted as currently added.
            IsCurrentlyAdded = MappingId != null;
            IsSelected = IsCurrentlyAdded;
            IsInitialized = true;
        }
        
        /// <summary>
        /// Object type and ids are not read from the row; they stay at their defaults until set
        /// here.
        /// </summary>
        public void SetObjectInformation(string objectType, int objectId, int? elementId)
        {
            ObjectType = objectType;
            ObjectId = objectId;
            ElementId = elementId;
        }
    }
}
