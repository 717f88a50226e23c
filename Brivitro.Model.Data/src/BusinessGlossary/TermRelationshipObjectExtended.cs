/*
 * Adds editing state to a full relationship row for a list where relationships can be changed or
 * removed. The RelationshipType setter swaps source and destination term ids when the direction
 * flips and copies the type's id and title onto the row. Marking the row modified clears its
 * validation, and a deleted row is never reported invalid.
 */
using Brivitro.Model.Data.Interfaces;

namespace Brivitro.Model.Data.BusinessGlossary
{
    [System.Diagnostics.DebuggerDisplay("{Brivitro.Model.Data.Interfaces.IBasicData.Name}")]
    public class TermRelationshipObjectExtended : TermRelationshipObject, IModifiableBasic
    {
        public TermRelationshipObjectExtended() : base()
        {
        }
        TermRelationshipTypeObject.RelationshipTypeWithDirection relationshipType;
        public TermRelationshipTypeObject.RelationshipTypeWithDirection RelationshipType
        {
            get => relationshipType;
            set
            {
                // Source and destination are swapped only when the direction really flips; a null
                // value clears the id and title below.
                if ((relationshipType?.IsReverse != true && value?.IsReverse == true)
                    || ((relationshipType?.IsReverse ?? false) && value?.IsReverse != true))
                {
                    var i = this.SourceTermId;
                    this.SourceTermId = this.DestinationTermId;
                    this.DestinationTermId = i;
                }
                relationshipType = value;
                this.RelationshipTypeId = relationshipType?.TypeId;
                this.RelationshipTitle = relationshipType?.TypeTitle;
            }
        }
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
        public bool IsDeleted { get; set; }
        public bool IsValidated { get; set; }
        public bool IsInvalid
        {
            get
            {
                // Deleted rows are skipped, so a relationship with no type only blocks validation
                // while it is still kept.
                if (!this.IsDeleted)
                {
                    return (!this.RelationshipTypeId.HasValue);
                }
                return false;
            }
        }
        public override void Initialize(System.Data.Common.DbDataReader dataRow)
        {
            base.Initialize(dataRow);
            // Reverse only when the type is not symmetrical and this term is explicitly not the
            // source; a null IsSource counts as normal. Writing the backing field directly keeps
            // the loaded source and destination ids from being swapped.
            bool isReverse = (this.RelationshipIsSymmetrical != true && this.IsSource == false);
            this.relationshipType = new TermRelationshipTypeObject.RelationshipTypeWithDirection(
                this.RelationshipTypeId, this.RelationshipTitle, isReverse);
            
        }
        public void SetModified()
        {
            this.IsModified = true;
        }
    }
}
