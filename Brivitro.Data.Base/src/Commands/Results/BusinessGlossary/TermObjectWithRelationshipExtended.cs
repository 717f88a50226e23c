/*
 * Extends a term-with-relationship row with the editing state of a list where relationships are
 * picked, typed and validated. Initialize fills the row, marks rows that already have a
 * relationship id as selected and currently added, and derives the direction-aware relationship
 * type. Later edits go through RelationshipType, IsModified and SetAsNewRelation.
 */
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using Brivitro.Data.Base.Tools;
using System;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    [Serializable]
    public class TermObjectWithRelationshipExtended : TermObjectWithRelationship, IInitializable, IModifiableBasic, ISelectable
    {
        private TermRelationshipTypeObject.RelationshipTypeWithDirection relationshipType;
        private bool isModified;

        public TermRelationshipTypeObject.RelationshipTypeWithDirection RelationshipType
        {
            get
            {
                return this.relationshipType;
            }
            set
            {
                // Swaps the source and destination term ids only when the effective reverse flag
                // flips, with null read as false: false to true swaps, true to false or null swaps
                // back, and null to false does nothing.
                if ((relationshipType?.IsReverse != true && value?.IsReverse == true) || ((relationshipType?.IsReverse ?? false) && value?.IsReverse != true))
                {
                    var orgSource = RelationshipSourceTermId;
                    RelationshipSourceTermId = RelationshipDestinationTermId;
                    RelationshipDestinationTermId = orgSource;
                }

                // A null value clears the id and title.
                relationshipType = value;
                RelationshipTypeId = relationshipType?.TypeId;
                RelationshipTitle = relationshipType?.TypeTitle;
            }
        }

        public bool IsSelected { get; set; }

        /// <summary>
        /// True only for rows that had a relationship id when Initialize ran; SetAsNewRelation
        /// clears it.
        /// </summary>
        public bool IsCurrentlyAdded { get; private set; }

        public bool IsModified 
        { 
            get => isModified;
            set
            {
                isModified = value;
                // Setting true clears IsValidated; setting false leaves it unchanged.
                if (value == true)
                    IsValidated = false;
            }
        }

        public bool IsNew { get => !RelationshipId.HasValue; }

        public bool IsValidated { get; set; }

        /// <summary>
        /// A selected row with no chosen type is invalid; an unselected row never is.
        /// </summary>
        public bool IsInvalid { get => IsSelected && RelationshipTypeId == null; }

        public string AddNewRelationshipText { get => "Add new"; }

        public new void Initialize(System.Data.DataRow dataRow)
        {
            base.Initialize(dataRow);
            IsSelected = RelationshipId != null;
            IsCurrentlyAdded = IsSelected;

            // Reverse only when the type is not symmetrical and RelationshipIsSource is exactly
            // false; a null flag counts as forward. The field is assigned directly, so no id swap
            // happens here.
            bool isReverse = RelationshipIsSymmetrical != true && RelationshipIsSource == false;
            relationshipType = new TermRelationshipTypeObject.RelationshipTypeWithDirection(RelationshipTypeId, RelationshipTitle, isReverse);
        }

        public void SetAsNewRelation()
        {
            RelationshipId = null;
            RelationshipTypeId = null;
            // Requires RelationshipType to be non-null; the title and the selection are kept.
            RelationshipType.TypeId = null;
            IsCurrentlyAdded = false;
            IsValidated = false;
        }

        public TermObjectWithRelationshipExtended DeepCopy()
        {
            return DataProcessing.DeepCopy(this);
        }

        public void SetModified()
        {
            IsModified = true;
        }
    }
}
