/*
 * Maps relationship rows for a glossary term into two layered objects. The simple class reads just
 * the relationship title and the related term's identity and exposes the related term as the
 * navigation target with the fixed type "TERM". The full class also reads ids, direction, audit
 * fields and the related term's description, and builds display names that read as a sentence.
 * Both load through Initialize, with the full class calling the simple one first.
 */
using Brivitro.Data.Base.Tools;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class TermRelationshipObjectSimple : Data.Interfaces.Initialization.DbDataReader.IInitializable
    {
        public string RelationshipTitle { get; set; }
        public int RelatedTermDatabaseId { get; set; }
        public int RelatedTermId { get; set; }
        public string RelatedTermTitle { get; set; }
        public int? RelatedTermTypeIconId { get; set; }

        /// <summary>
        /// These members point at the related term, not at the current term or the relationship,
        /// with its database id used as the documentation id.
        /// </summary>
        public int? DocumentationId => this.RelatedTermDatabaseId;
        public int ObjectId => this.RelatedTermId;
        public string ObjectType => "TERM";
        public string ObjectSubtype => null;
        public string ObjectSource => null;

        public virtual void Initialize(System.Data.Common.DbDataReader dataRow)
        {
            RelationshipTitle = dataRow.Field<string>("relationship_title");
            RelatedTermDatabaseId = dataRow.Field<int>("related_term_database_id");
            RelatedTermId = dataRow.Field<int>("related_term_id");
            RelatedTermTitle = dataRow.Field<string>("related_term_title");
            RelatedTermTypeIconId = dataRow.Field<int?>("related_term_type_icon_id");
        }
    }

    public class TermRelationshipObject : TermRelationshipObjectSimple, IBasicDataExtended, IGoTo, IBasicIdentification
    {
        // Go-to navigation: the related term's glossary is the container.
        public int? ContainerId => RelatedTermDatabaseId;
        public string ContainerClass => Shared.Enums.SharedObjectTypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.TermRelationship);
        public int RelationshipId { get; set; }
        public string CurrentTermTitle { get; set; }
        public string CurrentTermType { get; set; }
        public int SourceTermId { get; set; }
        public int DestinationTermId { get; set; }
        public string RelatedTermDescriptionPlain { get; set; }
        public bool? IsSource { get; set; }
        public int TypeId { get; set; }
        public string RelatedTermType { get; set; }
        public int? RelationshipTypeId { get; set; }
        public bool? RelationshipIsSymmetrical { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        /// <summary>
        /// Example: type "Business Term" and related title "Account" give "business Term Account",
        /// because GetTitleAsSuffixWord lowercases the first letter when the first two characters
        /// are not all upper case.
        /// </summary>
        public string FullName => TermTypeObject.GetTitleAsSuffixWord(this.RelatedTermType) + " " + this.RelatedTermTitle;

        /// <summary>
        /// The relationship id, not either term's id, is the identity exposed through IBasicData.
        /// </summary>
        int? IBasicData.Id
        {
            get { return this.RelationshipId; }

        }

        string IName.Name
        {
            get
            {
                // Example: "Customer", "Owns", "Account" give "Customer owns Account
                // relationship". A null relationship title puts " - " between the terms, giving
                // "Customer  -  Account relationship" with doubled spaces.
                return this.CurrentTermTitle + " " + (this.RelationshipTitle?.ToLower() ?? " - ") + " " + this.RelatedTermTitle + " relationship";
            }

        }

        string ITitle.Title
        {
            get { return this.RelationshipTitle; }

        }

        string INameSource.Source
        {
            get { return null; }

        }

        /// <summary>
        /// Same sentence as Name, with the term-relationship-term phrase wrapped in bold tags and
        /// the word "relationship" left outside them.
        /// </summary>
        string IBasicDataExtended.NameFormatted =>
            "<b>" + this.CurrentTermTitle + " " + (this.RelationshipTitle?.ToLower() ?? " - ") + " " + this.RelatedTermTitle + "</b> relationship";

        public string RelatedTermDescriptionPlainWithoutNewLines
        {
            // CRLF is replaced first so a Windows line break becomes a single space; a null
            // description stays null.
            get { return this.RelatedTermDescriptionPlain?.Replace("\r\n", " ")?.Replace("\r", " ")?.Replace("\n", " "); }
        }

        public string RelatedTermShortDescriptionFormatted
        {
            get => DataLinkObject.CreateShortDescriptionFormatted(this.RelatedTermType, this.RelatedTermTitle, this.RelatedTermDescriptionPlainWithoutNewLines, 100);
        }

        /// <summary>
        /// Reuses the sentence-style name so both interfaces show the same text.
        /// </summary>
        string IBasicIdentification.Name => ((INameSource)this).Name;

        public override void Initialize(System.Data.Common.DbDataReader dataRow)
        {
            base.Initialize(dataRow);
            // Ids here are read as non-nullable int, unlike the nullable relationship type id read
            // below.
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
    }
}
