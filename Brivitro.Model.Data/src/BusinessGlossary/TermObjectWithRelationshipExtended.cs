/*
 * Extends the term-with-relationship row with editing state for a list where relationships can be
 * selected, modified and validated. Initialize derives selection and direction from the loaded
 * relationship, and the RelationshipType setter keeps source and destination ids consistent with
 * the chosen direction. IsModified and IsValidated are linked: marking the row modified clears
 * validation.
 */
using Brivitro.Data.Base.Tools;
using Brivitro.Model.Data.Interfaces;
using System;
using System.Data.Common;
using System.Data.SqlClient;
using Brivitro.Model.Data.Common;

namespace Brivitro.Model.Data.BusinessGlossary
{
    [Serializable]
    public class TermObjectWithRelationshipExtended : TermObjectWithRelationship, IModifiableBasic, ISelectable
    {
        TermRelationshipTypeObject.RelationshipTypeWithDirection relationshipType;
        public TermRelationshipTypeObject.RelationshipTypeWithDirection RelationshipType
        {
            get => relationshipType;
            set
            {
                // Swaps source and destination only when the direction actually flips; a null old
                // or new value counts as normal. Example: going from normal to reverse swaps the
                // ids, then assigning another reverse type swaps nothing, and going back to normal
                // swaps them again.
                if ((relationshipType?.IsReverse != true && value?.IsReverse == true)
                    || ((relationshipType?.IsReverse ?? false) && value?.IsReverse != true))
                {
                    var i = this.RelationshipSourceTermId;
                    this.RelationshipSourceTermId = this.RelationshipDestinationTermId;
                    this.RelationshipDestinationTermId = i;
                }
                relationshipType = value;
                // A null value clears the id and title.
                this.RelationshipTypeId = relationshipType?.TypeId;
                this.RelationshipTitle = relationshipType?.TypeTitle;
            }
        }
        public bool IsSelected { get; set; }
        public bool IsCurrentlyAdded { get; private set; }

        bool isModified;
        public bool IsModified
        {
            get => this.isModified;
            set
            {
                this.isModified = value;
                // Only setting true resets validation; setting false leaves IsValidated unchanged.
                if (value)
                {
                    this.IsValidated = false;
                }
            }
        }
        /// <summary>
        /// A row counts as new while it has no relationship id, which is also what SetAsNewRelation
        /// clears.
        /// </summary>
        public bool IsNew { get => !this.RelationshipId.HasValue; }
        public bool IsValidated { get; set; }
        /// <summary>
        /// Only a selected row can be invalid, and it is invalid exactly when no relationship type
        /// has been chosen.
        /// </summary>
        public bool IsInvalid
        {
            get
            {
                if (this.IsSelected)
                {
                    return !this.RelationshipTypeId.HasValue;
                }
                return false;
            }
        }
        public string AddNewRelationshipText { get => "Add new"; }
        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);
            // Both flags are true exactly when the row came with an existing relationship id.
            IsSelected = IsCurrentlyAdded = this.RelationshipId.HasValue;
            // The relationship is shown reversed only when its type is not symmetrical and this
            // term is explicitly not the source; a null RelationshipIsSource counts as normal. The
            // backing field is set directly, so the setter's id swap does not run during loading.
            bool isReverse = (this.RelationshipIsSymmetrical != true && this.RelationshipIsSource == false);
            this.relationshipType = new TermRelationshipTypeObject.RelationshipTypeWithDirection(
                this.RelationshipTypeId, this.RelationshipTitle, isReverse);
        }
        public void SetAsNewRelation()
        {
            RelationshipId = null;
            RelationshipTypeId = null;
            // Clears the type id on the existing RelationshipType instance itself, not on a new
            // one, so anything holding that same instance sees the change.
            this.RelationshipType.TypeId = null;
            IsCurrentlyAdded = false;
            IsValidated = false;
        }
        public TermObjectWithRelationshipExtended DeepCopy()
        {
            return DataProcessing.DeepCopy(this);
        }
        public void SetModified()
        {
            this.IsModified = true;
        }
    }
}
