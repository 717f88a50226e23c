/*
 * Editable relationship row for editing a term's relationships. After loading, it builds a
 * direction-aware relationship type and a hyperlink node for the related term. Setting
 * RelationshipType with a different reverse flag swaps SourceTermId and DestinationTermId. Setting
 * IsModified to true clears IsValidated.
 */
using System.Data.Common;
using System.Diagnostics;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.Model.Data.Glossary
{
    [DebuggerDisplay("{Brivitro.Model.Data.Interfaces.IBasicData.Name}")]
    public class TermRelationshipObjectExtended : TermRelationshipObject, IModifiableBasic
    {
        TermRelationshipTypeObject.RelationshipTypeWithDirection relationshipType;
        public TermRelationshipTypeObject.RelationshipTypeWithDirection RelationshipType
        {

            get => this.relationshipType;
            set
            {
                // The ids are swapped only when the reverse flag changes, with null counted as
                // forward. For example, source 3 and destination 7 become 7 and 3 when a reverse
                // type replaces a forward one.
                if ((relationshipType?.IsReverse != true && value?.IsReverse == true) ||
                    (relationshipType?.IsReverse == true && value?.IsReverse != true))
                {
                    (this.SourceTermId, this.DestinationTermId) = (this.DestinationTermId, this.SourceTermId);
                }

                this.relationshipType = value;
                // A null value clears the id and title.
                this.RelationshipTypeId = relationshipType?.TypeId;
                this.RelationshipTitle = relationshipType?.TypeTitle;
            }
        }

        public TermRelationshipObjectExtended() { }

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

        public bool IsDeleted { get; set; }
        public bool IsValidated { get; set; }
        /// <summary>
        /// Deleted rows are never reported invalid, even when they have no type id.
        /// </summary>
        public bool IsInvalid => !IsDeleted && !RelationshipTypeId.HasValue;
        public NodeForHyperLinkEdit RelatedTermNode { get; set; }
        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);
            // The row is reverse only when it is not symmetrical and IsSource is exactly false.
            // Example: IsSymmetrical false with IsSource false gives reverse; IsSource null or
            // true gives forward.
            var isReverse = !(this.RelationshipIsSymmetrical == true || this.IsSource != false);
            // Assigns the field rather than the property, so loading never swaps the source and
            // destination ids.
            this.relationshipType = new TermRelationshipTypeObject.RelationshipTypeWithDirection(this.RelationshipTypeId, this.RelationshipTitle, isReverse);
            // The node is built from the related term's id, database and type, with null passed
            // for the third argument.
            var nodeData = NodeData.Factory.GetGlossaryEntryNodeData(this.RelatedTermId, this.RelatedTermDatabaseId, null, this.RelatedTermType);
            this.RelatedTermNode = new NodeForHyperLinkEdit(nodeData, this.RelatedTermTitle);
        }

        public void SetModified()
        {
            this.IsModified = true;
        }
    }
}
