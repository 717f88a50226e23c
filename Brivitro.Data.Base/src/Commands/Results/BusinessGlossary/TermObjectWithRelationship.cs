/*
 * Holds one row that joins a term with the columns of one optional relationship, filled from a
 * DataRow by Initialize. Initialize copies every term and relationship column into a property,
 * then hands the row to the base class for custom fields. The term is exposed through IBasicData,
 * with the term id as Id and the title as Name and Title. ShortDescriptionFormatted combines the
 * type title, the title and a single-line plain description.
 */
using Brivitro.Data.Base.Commands.Results.Base;
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    /// <summary>
    /// Carries a term together with the columns of at most one relationship. Every relationship
    /// field is nullable, so a term with no link still fills one row.
    /// </summary>
    [Serializable]
    public class TermObjectWithRelationship : CustomFieldsData, IInitializable, IBasicData
    {
        #region Properties
        /// <summary>
        /// Read as a nullable int, so a NULL term_id loads as null instead of throwing. It is also
        /// the value behind IBasicData.Id.
        /// </summary>
        public int? TermId { get; set; }
        public int? DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public int? TypeId { get; set; }
        public string TypeTitle { get; set; }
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
        /// Null when the row has no relationship. The extended subclass treats a null id as a new,
        /// unsaved link.
        /// </summary>
        public int? RelationshipId { get; set; }
        /// <summary>
        /// The extended subclass swaps these two ids whenever the relationship's reverse flag
        /// changes, so their order follows the chosen direction.
        /// </summary>
        public int? RelationshipSourceTermId { get; set; }
        public int? RelationshipDestinationTermId { get; set; }
        public string RelationshipRelatedTermTitle { get; set; }
        /// <summary>
        /// Together with RelationshipIsSymmetrical, this decides direction in the extended
        /// subclass: only an explicit false on a non-symmetrical type counts as reverse.
        /// </summary>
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

        #endregion

        #region IBasicData
        /// <summary>
        /// Id maps to the term id, not the relationship id, so IBasicData callers always address
        /// the term.
        /// </summary>
        int? IBasicData.Id { get => TermId; set => TermId = value; }
        /// <summary>
        /// Name and Title both read and write the same Title property, so setting one changes the
        /// other.
        /// </summary>
        string IBasicData.Name { get => Title; set => Title = value; }
        string IBasicData.Title { get => Title; set => Title = value; }
        /// <summary>
        /// Always reads null. Assigning through the interface throws NotImplementedException.
        /// </summary>
        string IBasicData.Source { get => null; set => throw new NotImplementedException(); }
        /// <summary>
        /// Goes through the interface Name, so it returns the plain Title with no markup added.
        /// </summary>
        string IBasicData.NameFormatted { get => ((IBasicData)this).Name; }

        #endregion

        #region Custom props
        /// <summary>
        /// Replaces CRLF first so it becomes one space rather than two. Example: "a\r\nb" becomes
        /// "a b".
        /// </summary>
        public string DescriptionPlainWithoutNewLines => DescriptionPlain?.Replace("\r\n", " ")?.Replace("\r", " ")?.Replace("\n", " ");
        /// <summary>
        /// Passes the newline-free description, so line breaks in DescriptionPlain do not reach the
        /// short description.
        /// </summary>
        public string ShortDescriptionFormatted => DataLinkObject.CreateShortDescriptionFormatted(
                    type: TypeTitle,
                    title: Title,
                    description: DescriptionPlainWithoutNewLines
                    );
        #endregion

        #region IInitializable
        /// <summary>
        /// Declared with new, so a call through a base-class reference runs the base method, not
        /// this one.
        /// </summary>
        public new void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The term dates are non-nullable and throw on DBNull. The relationship dates are
        /// nullable, because a row may carry no relationship.
        /// </summary>
        public new void Initialize(System.Data.DataRow dataRow)
        {
            // Field<int?> and Field<string> turn DBNull into null. A column name that is missing
            // from the row makes Field throw.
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
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");
            RelationshipId = dataRow.Field<int?>("relationship_id");
            RelationshipSourceTermId = dataRow.Field<int?>("relationship_source_term_id");
            RelationshipDestinationTermId = dataRow.Field<int?>("relationship_destination_term_id");
            RelationshipRelatedTermTitle = dataRow.Field<string>("relationship_related_term_title");
            // A NULL is_source stays null here rather than becoming false, which keeps it from
            // counting as reverse.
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

            // Custom fields are read after all term and relationship columns.
            base.Initialize(dataRow);
        }
        #endregion
    }
}
