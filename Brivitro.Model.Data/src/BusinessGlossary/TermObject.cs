/*
 * Holds a business glossary term with its database, type, parent and audit fields, filled from a
 * reader row, and exposes it through several identity and naming interfaces. Initialize reads the
 * term's own columns and then hands the same row to the custom fields base class. Title serves as
 * both IName.Name and ITitle.Title. The id is offered as nullable, and also as -1 when absent.
 */
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class TermObject : CustomFieldsData, IInitializable, IBasicDataExtended, IBasicData, INameSource, Brivitro.Model.Data.Common.Interfaces.IId
    {
        public int? TermId { get; set; }
        public int? DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public bool? DatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }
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
        /// Delegates to the base class with no term-specific setup.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(DbDataReader dataRow)
        {
            TermId = dataRow.Field<int?>("term_id");
            DatabaseId = dataRow.Field<int?>("database_id");
            DatabaseTitle = dataRow.Field<string>("database_title");
            DatabaseType = dataRow.Field<string>("database_type");
            DatabaseShowSchema = dataRow.Field<bool?>("database_show_schema");
            DatabaseShowSchemaOverride = dataRow.Field<bool?>("database_show_schema_override");
            TypeId = dataRow.Field<int?>("type_id");
            TypeTitle = dataRow.Field<string>("type_title");
            TypeIconId = dataRow.Field<int?>("type_icon_id");
            ParentId = dataRow.Field<int?>("parent_id");
            Title = dataRow.Field<string>("title");
            Description = dataRow.Field<string>("description");
            DescriptionSearch = dataRow.Field<string>("description_search");
            DescriptionPlain = dataRow.Field<string>("description_plain");
            // Both dates are read as non-nullable DateTime values, unlike the nullable id columns
            // around them.
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");
            // The base class receives the row only after all term columns have been set.
            base.Initialize(dataRow);
        }

        #region Interface implementation
        int? IBasicData.Id { get => TermId; }
        /// <summary>
        /// Gives a non-nullable id: a term without an id reports -1, while IBasicData.Id keeps the
        /// null.
        /// </summary>
        int Brivitro.Model.Data.Common.Interfaces.IId.Id
        {
            get => TermId ?? -1;
        }

        string IName.Name { get => Title; }
        string Common.Interfaces.ITitle.Title { get => Title; }
        string INameSource.Source
        {
            // Terms report no source.
            get => null;

        }

        /// <summary>
        /// The formatted name is the plain name read through INameSource, with no markup added.
        /// </summary>
        string IBasicDataExtended.NameFormatted => ((INameSource)this).Name;
        #endregion
    }
}
