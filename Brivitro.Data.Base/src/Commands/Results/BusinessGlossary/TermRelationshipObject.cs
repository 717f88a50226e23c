/*
 * Models the relationships of a glossary term, each row read from a data row and seen from the
 * current term. TermRelationshipObject copies the columns and exposes them through IBasicData for
 * display names and through IGoTo for navigating to the related term.
 * TermRelationshipObjectExtended adds list editing state: a direction-aware relationship type
 * whose setter keeps the source and destination ids in step, a modified flag that drops
 * validation, and deleted and validated flags.
 */
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System;
using System.Data;
using System.Diagnostics;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    /// <summary>
    /// The debugger shows the explicit IBasicData.Name, such as "Customer owns Account
    /// relationship".
    /// </summary>
    [DebuggerDisplay("{Brivitro.Data.Base.Commands.Results.Base.Interfaces.IBasicData.Name}")]
    public class TermRelationshipObjectExtended : TermRelationshipObject, IInitializable, IModifiableBasic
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
                // Swaps SourceTermId and DestinationTermId only when the effective reverse flag
                // changes, with null read as false; for example, old false and new true swaps, and
                // old true and new null swaps back.
                if ((relationshipType?.IsReverse != true && value?.IsReverse == true) || ((relationshipType?.IsReverse ?? false) && value?.IsReverse != true))
                {
                    var orgSource = SourceTermId;
                    SourceTermId = DestinationTermId;
                    DestinationTermId = orgSource;
                }

                relationshipType = value;
                RelationshipTypeId = relationshipType?.TypeId;
                RelationshipTitle = relationshipType?.TypeTitle;
            }
        }

        public bool IsModified
        {
            get => isModified;
            set
            {
                isModified = value;
                if (value == true)
                    IsValidated = false;
            }
        }

        public bool IsDeleted { get; set; }

        public bool IsValidated { get; set; }

        /// <summary>
        /// Rows marked deleted are never invalid; the others are invalid while they have no
        /// relationship type.
        /// </summary>
        public bool IsInvalid { get => !IsDeleted && RelationshipTypeId == null; }

        public new void Initialize(System.Data.DataRow dataRow)
        {
            base.Initialize(dataRow);

            // Reverse when the type is not symmetrical and IsSource is exactly false; a null
            // IsSource stays forward. Assigned to the field, so Initialize never swaps ids.
            bool isReverse = RelationshipIsSymmetrical != true && IsSource == false;
            relationshipType = new TermRelationshipTypeObject.RelationshipTypeWithDirection(RelationshipTypeId, RelationshipTitle, isReverse);
        }

        public void SetModified()
        {
            IsModified = true;
        }
    }

    public class TermRelationshipObject : IInitializable, IBasicData, IGoTo
    {
        #region Properties
        public int RelationshipId { get; set; }
        public string CurrentTermTitle { get; set; }
        public string CurrentTermType { get; set; }
        public int SourceTermId { get; set; }
        public int DestinationTermId { get; set; }
        public int RelatedTermDatabaseId { get; set; }
        public int RelatedTermId { get; set; }
        public string RelatedTermTitle { get; set; }
        public string RelatedTermDescriptionPlain { get; set; }
        public bool? IsSource { get; set; }
        public int TypeId { get; set; }
        public string RelatedTermType { get; set; }
        public int? RelatedTermTypeIconId { get; set; }
        public int? RelationshipTypeId { get; set; }
        public string RelationshipTitle { get; set; }
        public bool? RelationshipIsSymmetrical { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        #endregion

        #region IBasicData
        /// <summary>
        /// Setting a null Id throws InvalidOperationException, because RelationshipId is not
        /// nullable.
        /// </summary>
        int? IBasicData.Id { get => RelationshipId; set => RelationshipId = value.Value; }
        /// <summary>
        /// Lowercases the relationship title between the two term titles; for example, Customer,
        /// Owns and Account give "Customer owns Account relationship". A null title leaves two
        /// spaces in its place. The setter throws.
        /// </summary>
        string IBasicData.Name { get => $"{CurrentTermTitle} " + $"{RelationshipTitle?.ToLower()} " + $"{RelatedTermTitle} " + "relationship"; set => throw new NotImplementedException(); }
        string IBasicData.Title { get => RelationshipTitle; set => throw new NotImplementedException(); }
        string IBasicData.Source { get => null; set => throw new NotImplementedException(); }
        /// <summary>
        /// Builds the same text with the terms wrapped in bold tags; a null relationship title
        /// becomes " - " between the term titles.
        /// </summary>
        string IBasicData.NameFormatted { get =>
                    $"<b>{CurrentTermTitle} " +
                    $"{RelationshipTitle?.ToLower() ?? " - "} " +
                    $"{RelatedTermTitle}" +
                    $"</b> relationship";
        }

        #endregion

        #region IGoTo

        /// <summary>
        /// Navigation targets the related term, not the current one: its database id, its id and
        /// the fixed type TERM.
        /// </summary>
        public int? DocumentationId => RelatedTermDatabaseId;
        public int ObjectId => RelatedTermId;
        public string ObjectType => "TERM";

        public string ObjectSubtype => null;


        public string ObjectSource => null;

        /// <summary>
        /// Puts the lowercased type word before the title; for example, type Business term and
        /// title Account give "business term Account". A null RelatedTermType throws inside
        /// GetTitleAsSuffixWord.
        /// </summary>
        public string FullName => $"{TermTypeObject.GetTitleAsSuffixWord(RelatedTermType)} {RelatedTermTitle}";

        #endregion
        #region Custom props
        /// <summary>
        /// CRLF is replaced first, so it yields one space instead of two; "a", CRLF, "b", LF, "c"
        /// becomes "a b c".
        /// </summary>
        public string RelatedTermDescriptionPlainWithoutNewLines => RelatedTermDescriptionPlain?.Replace("\r\n", " ")?.Replace("\r", " ")?.Replace("\n", " ");
        /// <summary>
        /// Passes the type, the title and the newline-free description to the shared
        /// short-description builder.
        /// </summary>
        public string RelatedTermShortDescriptionFormatted => DataLinkObject.CreateShortDescriptionFormatted(
                    type: RelatedTermType,
                    title: RelatedTermTitle,
                    description: RelatedTermDescriptionPlainWithoutNewLines
                    );
        #endregion

        #region IInitializable
        public void Initialize(System.Data.DataRow dataRow)
        {
            // Columns read as non-nullable types (the relationship, term and type ids and the two
            // dates) throw on DBNull; the nullable ones become null.
            RelationshipId = dataRow.Field<int>("relationship_id");
            CurrentTermTitle = dataRow.Field<string>("current_term_title");
            CurrentTermType = dataRow.Field<string>("current_term_type");
            SourceTermId = dataRow.Field<int>("source_term_id");
            DestinationTermId = dataRow.Field<int>("destination_term_id");
            RelatedTermDatabaseId = dataRow.Field<int>("related_term_database_id");
            RelatedTermId = dataRow.Field<int>("related_term_id");
            RelatedTermTitle = dataRow.Field<string>("related_term_title");
            RelatedTermDescriptionPlain = dataRow.Field<string>("related_term_description_plain");
            IsSource = dataRow.Field<bool?>("is_source");
            TypeId = dataRow.Field<int>("type_id");
            RelatedTermType = dataRow.Field<string>("related_term_type");
            RelatedTermTypeIconId = dataRow.Field<int?>("related_term_type_icon_id");
            RelationshipTypeId = dataRow.Field<int?>("relationship_type_id");
            RelationshipTitle = dataRow.Field<string>("relationship_title");
            RelationshipIsSymmetrical = dataRow.Field<bool?>("relationship_is_symmetrical");
            Description = dataRow.Field<string>("description");
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");
        }
        #endregion
    }
}
