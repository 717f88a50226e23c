/*
 * Describes one relationship as seen from the current term, loaded from a reader row.
 * TermRelationshipObjectSimple supplies the related term's id, database, title and icon. This
 * class adds both endpoint ids, the direction, the type and the audit columns. The name members
 * build phrases from the current term title, the lowercased relationship title and the related
 * term title. The tooltip shows the related term's short description.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Glossary
{
    public class TermRelationshipObject : TermRelationshipObjectSimple, IBasicDataExtended, IGoTo, IObjectIdAndType, IBasicIdentification, IDescription, IObjectWithToolTip
    {
        public int RelationshipId { get; set; }
        public string CurrentTermTitle { get; set; }
        public string CurrentTermType { get; set; }
        public int SourceTermId { get; set; }
        public int DestinationTermId { get; set; }
        public string RelatedTermDescriptionPlain { get; set; }
        public bool? IsSource { get; set; }
        public int TypeId { get; set; }
        public string RelatedTermType { get; set; }
        public int RelatedTermTypeSort { get; set; }
        public int? RelationshipTypeId { get; set; }
        public bool? RelationshipIsSymmetrical { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }

        #region IBasicDataExtended
        /// <summary>
        /// Places the word that TermTypeObject.GetTitleAsSuffixWord returns for the related term
        /// type, then a space, before the related term title.
        /// </summary>
        public string FullName => TermTypeObject.GetTitleAsSuffixWord(this.RelatedTermType) + " " + RelatedTermTitle;

        /// <summary>
        /// Through IBasicData the id is the relationship id, whereas TermObjectWithRelationship
        /// exposes the term id there.
        /// </summary>
        int? IBasicData.Id => RelationshipId;

        /// <summary>
        /// Example: "Order", "Contains" and "Line" give "Order contains Line relationship". ToLower
        /// is called without a null check, so a null RelationshipTitle throws here, while
        /// NameFormatted puts " - " in its place.
        /// </summary>
        public string Name => $"{this.CurrentTermTitle} {RelationshipTitle.ToLower()} {RelatedTermTitle} " +
                              $"relationship";

        /// <summary>
        /// Reads RelationshipTitle; any set throws NotSupportedException.
        /// </summary>
        public string Title { get => this.RelationshipTitle; set => throw new NotSupportedException(); }

        string INameSource.Source => null;

        /// <summary>
        /// The same phrase as Name, with the three titles wrapped in &lt;b&gt; tags.
        /// </summary>
        string IBasicDataExtended.NameFormatted => $"<b>{this.CurrentTermTitle} {this.RelationshipTitle?.ToLower() ?? " - "} {this.RelatedTermTitle}</b> " +
                                                   $"relationship";

        public string RelatedTermShortDescriptionFormatted =>
            DataLinkObject.CreateShortDescriptionFormatted(null, RelatedTermTitle, RelatedTermDescriptionPlain?.WithoutNewLines(), 100);
        #endregion

        /// <summary>
        /// Reuses the IName name for the identification name.
        /// </summary>
        string IBasicIdentification.Name => (this as IName).Name;

        public string ContainerClass => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.TermRelationship);

        /// <summary>
        /// The base reads its columns first; this override then assigns the full set of
        /// relationship columns.
        /// </summary>
        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);
            this.RelationshipId = dataRow.Field<int>("relationship_id");
            CurrentTermTitle = dataRow.Field<string>("current_term_title");
            CurrentTermType = dataRow.Field<string>("current_term_type");
            SourceTermId = dataRow.Field<int>("source_term_id");
            DestinationTermId = dataRow.Field<int>("destination_term_id");
            RelatedTermDatabaseId = dataRow.Field<int>("related_term_database_id");
            RelatedTermId = dataRow.Field<int>("related_term_id");
            RelatedTermTitle = dataRow.Field<string>("related_term_title");
            RelatedTermDescriptionPlain = dataRow.Field<string>("related_term_description_plain");
            // Nullable: TermRelationshipObjectExtended treats only an explicit false as the
            // reverse direction.
            IsSource = dataRow.Field<bool?>("is_source");
            TypeId = dataRow.Field<int>("type_id");
            RelatedTermType = dataRow.Field<string>("related_term_type");
            RelatedTermTypeSort = dataRow.Field<int>("related_term_type_sort");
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

        /// <summary>
        /// The tooltip uses the related term's title and description, with no type title.
        /// </summary>
        public string GetToolTip()
        {
            return RelatedTermShortDescriptionFormatted;
        }

    }
}
