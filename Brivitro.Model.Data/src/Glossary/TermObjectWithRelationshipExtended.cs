/*
 * Editable form of a term relationship row in a selectable list. It tracks selection, modification
 * and validation state. When the direction of the relationship type flips, it swaps the source and
 * destination term ids so they still point the right way. Setting IsModified to true clears
 * IsValidated, which forces validation to run again after any change. SetAsNewRelation turns a
 * loaded row into one without ids, and DeepCopy duplicates the object through DataProcessing.
 */
using System;
using System.Data.Common;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Tools;
using Brivitro.Data.Base.Tools;

namespace Brivitro.Model.Data.Glossary
{
    [Serializable]
    public class TermObjectWithRelationshipExtended : TermObjectWithRelationship, IModifiableBasic, ISelectable
    {
        TermRelationshipTypeObject.RelationshipTypeWithDirection relationshipType;
        public TermRelationshipTypeObject.RelationshipTypeWithDirection RelationshipType
        {
            get => this.relationshipType;
            set
            {
                // The ids are swapped only when the reverse flag differs between the old and new
                // type, with null counted as not reversed. Example: going from a forward type to a
                // reverse one turns source 3 and destination 7 into source 7 and destination 3.
                // Going from one reverse type to another leaves them unchanged.
                if ((relationshipType?.IsReverse != true && value?.IsReverse == true) ||
                    (relationshipType?.IsReverse == true && value?.IsReverse != true))
                {
                    (this.RelationshipSourceTermId, this.RelationshipDestinationTermId) = (this.RelationshipDestinationTermId, this.RelationshipSourceTermId);
                }

                this.relationshipType = value;
                // Reads the field just assigned; a null type clears the id and title.
                this.RelationshipTypeId = relationshipType?.TypeId;
                this.RelationshipTitle = relationshipType?.TypeTitle;
            }
        }
        public bool IsSelected { get; set; }
        public bool IsCurrentlyAdded { get; private set; }
        private bool isModified;
        public bool IsModified
        {
            get => isModified;
            set
            {
                isModified = value;
                if (value)
                {
                    IsValidated = false;
                }
            }
        }
        /// <summary>
        /// A row counts as new while it has no RelationshipId, which SetAsNewRelation clears.
        /// </summary>
        public bool IsNew => !RelationshipId.HasValue;
        public bool IsValidated { get; set; }
        /// <summary>
        /// Unselected rows are never invalid, even when they have no type id.
        /// </summary>
        public bool IsInvalid => IsSelected && !RelationshipTypeId.HasValue;
        public string AddNewRelationshipText => "Add new";
        /// <summary>
        /// This dereferences RelationshipType, so that property must be set before the call. The
        /// type id is cleared on the existing instance, and its TypeTitle and RelationshipTitle are
        /// left as they are.
        /// </summary>
        public void SetAsNewRelation()
        {
            RelationshipId = null;
            RelationshipTypeId = null;
            this.RelationshipType.TypeId = null;
            IsCurrentlyAdded = false;
            IsValidated = false;
        }

        public TermObjectWithRelationshipExtended DeepCopy()
        {
            return DataProcessing.DeepCopy(this);
        }

        /// <summary>
        /// Declared with new, so it hides the inherited SetModified. A call made through a
        /// base-type reference does not run this version.
        /// </summary>
        public new void SetModified()
        {
            this.IsModified = true;
        }
    }
}
