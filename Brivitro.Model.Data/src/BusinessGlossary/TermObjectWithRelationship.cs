/*
 * Maps one database row describing a glossary term, optionally joined with one of its
 * relationships, into a serializable object with custom fields. Initialize reads every column by
 * name from the DbDataReader and calls the base class last. The explicit interface members expose
 * TermId as the id and Title as the name and title, and report no source. The derived properties
 * build single-line and short formatted descriptions from the plain description.
 */
using Brivitro.Data.Base.Tools;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Helpers.Extensions;
using System;
using System.Data;
using System.Data.Common;
using Brivitro.Model.Data.Common;
using Brivitro.Model.Data.Common.CustomFields;

namespace Brivitro.Model.Data.BusinessGlossary
{
    [Serializable]
    public class TermObjectWithRelationship : CustomFieldsData, IBasicDataExtended
    {
        #region Ids
        public int? TermId { get; set; }
        #endregion

        #region Database
        public int? DatabaseId { get; set; }

        public string DatabaseTitle { get; set; }

        public string DatabaseType { get; set; }
        #endregion

        #region Type
        public int? TypeId { get; set; }

        public string TypeTitle { get; set; }
        public int? TypeIconId { get; set; }
        #endregion

        public int? ParentId { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string DescriptionSearch { get; set; }

        public string DescriptionPlain { get; set; }
        public string DescriptionPlainWithoutNewLines
        {
            // Replacing "\r\n" first turns a Windows line break into one space rather than two:
            // "a\r\nb" becomes "a b", while lone "\r" or "\n" are each replaced afterwards. A null
            // DescriptionPlain stays null through the null-conditional chain.
            get { return this.DescriptionPlain?.Replace("\r\n", " ")?.Replace("\r", " ")?.Replace("\n", " "); }
        }

        public DateTime CreationDate { get; set; }

        public string CreatedBy { get; set; }

        public DateTime LastModificationDate { get; set; }

        public string ModifiedBy { get; set; }

        public int? SourceId { get; set; }

        #region Interfaces - IBasicData, INameSource, IBasicData
        int? IBasicData.Id
        {
            get { return TermId; }


        }

        string IName.Name
        {
            get
            {
                return Title;
            }

        }

        string Common.Interfaces.ITitle.Title
        {
            get { return Title; }


        }

        string INameSource.Source
        {
            get
            {
                return null;
            }

        }

        /// <summary>
        /// Reads Name through the INameSource view, so the formatted name is the plain title with
        /// no added markup.
        /// </summary>
        string IBasicDataExtended.NameFormatted => ((INameSource)this).Name;
        #endregion

        #region Relationship
        /// <summary>
        /// These relationship columns describe one link between this term and another;
        /// RelationshipIsSource and RelationshipIsSymmetrical are what the extended class uses to
        /// decide the link's direction.
        /// </summary>
        public int? RelationshipId { get; set; }
        public int? RelationshipSourceTermId { get; set; }
        public int? RelationshipDestinationTermId { get; set; }
        public string RelationshipRelatedTermTitle { get; set; }
        public bool? RelationshipIsSource { get; set; }
        #endregion
        #region Relationship Type
        public int? RelationshipTypeId { get; set; }
        public string RelationshipRelatedTermType { get; set; }
        public string RelationshipTitle { get; set; }
        public bool? RelationshipIsSymmetrical { get; set; }
        #endregion
        public string RelationshipDescription { get; set; }
        public DateTime? RelationshipCreationDate { get; set; }
        public string RelationshipCreatedBy { get; set; }
        public DateTime? RelationshipLastModificationDate { get; set; }
        public string RelationshipModifiedBy { get; set; }
        public int? RelationshipSourceId { get; set; }
        #region Additional properties
        public string ShortDescriptionFormatted
        {
            // Uses the one-line description so that line breaks in the plain text do not reach the
            // formatted result, and passes 100 as the last argument.
            get => DataLinkObject.CreateShortDescriptionFormatted(this.TypeTitle, this.Title, this.DescriptionPlainWithoutNewLines, 100);
        }
        #endregion

        /// <summary>
        /// Adds nothing of its own and only runs the base initialization.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(DbDataReader dataRow)
        {
            // Nullable field types are used for ids so that a null column becomes null rather than
            // a default such as 0.
            TermId = dataRow.Field<int?>("term_id");
            DatabaseId = dataRow.Field<int?>("database_id");
            DatabaseTitle = dataRow.Field<string>("database_title");
            DatabaseType = dataRow.Field<string>("database_type");
            TypeId = dataRow.Field<int?>("type_id");
            TypeTitle = dataRow.Field<string>("type_title");
            TypeIconId = dataRow.Field<int?>("type_icon_id");
            ParentId = dataRow.Field<int?>("parent_id");
            Title = dataRow.Field<string>("title");
            Description = dataRow.Field<string>("description");
            DescriptionSearch = dataRow.Field<string>("description_search");
            DescriptionPlain = dataRow.Field<string>("description_plain");
            // The term's own dates are read as non-nullable DateTime, unlike the relationship
            // dates below.
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");
            #region Realationships
            // Every relationship column is read into a nullable type, so a row for a term that has
            // no relationship still loads with these fields set to null.
            RelationshipId = dataRow.Field<int?>("relationship_id");
            RelationshipSourceTermId = dataRow.Field<int?>("relationship_source_term_id");
            RelationshipDestinationTermId = dataRow.Field<int?>("relationship_destination_term_id");
            RelationshipRelatedTermTitle = dataRow.Field<string>("relationship_related_term_title");
            RelationshipIsSource = dataRow.Field<bool?>("relationship_is_source");
            #endregion
            #region Relationship Type
            RelationshipTypeId = dataRow.Field<int?>("relationship_type_id");
            RelationshipRelatedTermType = dataRow.Field<string>("relationship_related_term_type");
            RelationshipTitle = dataRow.Field<string>("relationship_title");
            RelationshipIsSymmetrical = dataRow.Field<bool?>("relationship_is_symmetrical");
            #endregion
            RelationshipDescription = dataRow.Field<string>("relationship_description");
            RelationshipCreationDate = dataRow.Field<DateTime?>("relationship_creation_date");
            RelationshipCreatedBy = dataRow.Field<string>("relationship_created_by");
            RelationshipLastModificationDate = dataRow.Field<DateTime?>("relationship_last_modification_date");
            RelationshipModifiedBy = dataRow.Field<string>("relationship_modified_by");
            RelationshipSourceId = dataRow.Field<int?>("relationship_source_id");
            // The base class is initialized after the term and relationship fields, so its
            // custom-field loading runs last on the same row.
            base.Initialize(dataRow);
        }
    }
}
