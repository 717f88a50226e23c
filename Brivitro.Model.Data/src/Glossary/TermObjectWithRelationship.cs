/*
 * Holds one row that pairs a glossary term with the data of one relationship it takes part in,
 * filled column by column from a DbDataReader. The term columns come first. The relationship
 * columns are all nullable types, so a row can carry a term with them left empty. After reading
 * its own columns, Initialize passes the reader on to the CustomFieldsData base. The
 * IBasicDataExtended region presents the term id as the identity and the term title as the name.
 * It also builds a short formatted description from the type title, the title and the plain
 * description.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Glossary
{
    [Serializable]
    public class TermObjectWithRelationship : CustomFieldsData, IInitializable, IBasicDataExtended
    {
        public int? TermId { get; set; }
        public int? DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public int? TypeId { get; set; }
        public string TypeTitle { get; set; }
        /// <summary>
        /// Read as a non-nullable int, unlike the neighbouring type columns, so this column must
        /// hold a value in every row.
        /// </summary>
        public int TypeSort { get; set; }
        public int? TypeIconId { get; set; }
        public int? ParentId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionSearch { get; set; }
        public string DescriptionPlain { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        /// <summary>
        /// These relationship properties are nullable, so a row can leave them empty.
        /// RelationshipIsSource records which end of the relationship this term is on.
        /// </summary>
        public int? RelationshipId { get; set; }
        public int? RelationshipSourceTermId { get; set; }
        public int? RelationshipDestinationTermId { get; set; }
        public string RelationshipRelatedTermTitle { get; set; }
        public bool? RelationshipIsSource { get; set; }
        public int? RelationshipTypeId { get; set; }
        public string RelationshipRelatedTermType { get; set; }
        public string RelationshipTitle { get; set; }
        public bool? RelationshipIsSymmetrical { get; set; }
        public string RelationshipDescription { get; set; }
        public DateTime? RelationshipCreationDate { get; set; }
        public string RelationshipCreatedBy { get; set; }
        public DateTime? RelationshipLastModificationDate { get; set; }
        public string RelationshipModifiedBy { get; set; }
        public int? RelationshipSourceId { get; set; }

        #region IBasicDataExtended
        /// <summary>
        /// Through IBasicData the id is the term id, not RelationshipId.
        /// </summary>
        int? IBasicData.Id => TermId;

        public string Name => Title;

        /// <summary>
        /// Hidden behind the interface and always null.
        /// </summary>
        string INameSource.Source => null;

        /// <summary>
        /// Takes its text through the IName interface instead of formatting the title itself.
        /// </summary>
        public string NameFormatted => (this as IName).Name;

        /// <summary>
        /// Newlines are removed from the plain description before it goes out together with the
        /// type title and title, and 100 is passed as the length argument. A null DescriptionPlain
        /// is passed on as null.
        /// </summary>
        public string ShortDescriptionFormatted => DataLinkObject.CreateShortDescriptionFormatted(TypeTitle, Title, DescriptionPlain?.WithoutNewLines(), 100);
        #endregion

        /// <summary>
        /// Adds no setup of its own; only the base initialization runs.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Each column name must be present in the query result.
        /// </summary>
        public override void Initialize(DbDataReader dataRow)
        {
            TermId = dataRow.Field<int?>("term_id");
            DatabaseId = dataRow.Field<int?>("database_id");
            DatabaseTitle = dataRow.Field<string>("database_title");
            DatabaseType = dataRow.Field<string>("database_type");
            TypeId = dataRow.Field<int?>("type_id");
            TypeTitle = dataRow.Field<string>("type_title");
            TypeSort = dataRow.Field<int>("type_sort");
            TypeIconId = dataRow.Field<int?>("type_icon_id");
            ParentId = dataRow.Field<int?>("parent_id");
            Title = dataRow.Field<string>("title");
            Description = dataRow.Field<string>("description");
            DescriptionSearch = dataRow.Field<string>("description_search");
            DescriptionPlain = dataRow.Field<string>("description_plain");
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");

            RelationshipId = dataRow.Field<int?>("relationship_id");
            RelationshipSourceTermId = dataRow.Field<int?>("relationship_source_term_id");
            RelationshipDestinationTermId = dataRow.Field<int?>("relationship_destination_term_id");
            RelationshipRelatedTermTitle = dataRow.Field<string>("relationship_related_term_title");
            RelationshipIsSource = dataRow.Field<bool?>("relationship_is_source");
            RelationshipTypeId = dataRow.Field<int?>("relationship_type_id");
            RelationshipRelatedTermType = dataRow.Field<string>("relationship_related_term_type");
            RelationshipTitle = dataRow.Field<string>("relationship_title");
            RelationshipIsSymmetrical = dataRow.Field<bool?>("relationship_is_symmetrical");
            RelationshipDescription = dataRow.Field<string>("relationship_description");
            RelationshipCreationDate = dataRow.Field<DateTime?>("relationship_creation_date");
            RelationshipCreatedBy = dataRow.Field<string>("relationship_created_by");
            RelationshipLastModificationDate = dataRow.Field<DateTime?>("relationship_last_modification_date");
            RelationshipModifiedBy = dataRow.Field<string>("relationship_modified_by");
            RelationshipSourceId = dataRow.Field<int?>("relationship_source_id");
            // The base class reads its part last, after all term and relationship properties are
            // set.
            base.Initialize(dataRow);
        }
    }
}
