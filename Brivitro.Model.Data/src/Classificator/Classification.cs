/*
 * Holds one classification record for a database object or column. The record is filled either
 * through setters or from the current row of a DbDataReader. The reader constructor and
 * Initialize(DbDataReader) copy each named column into the matching property, then pass the same
 * reader to the CustomFieldsData base so it can load its own fields. GetFieldValue gives access by
 * number to the five custom field values, which other code here also handles by slot number.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Classificator
{
    public class Classification : CustomFieldsData, IInitializable
    {
        /// <summary>
        /// Count of numbered custom field slots, matching CustomField_1_Value through
        /// CustomField_5_Value. IClassificatorModelExtensions.GetFirstNotUsedFieldNumber uses it as
        /// its loop bound, so it has to change together with those properties.
        /// </summary>
        public const int NUMBER_OF_CLASSIFICATION_FIELDS = 5;

        public int SuggestionId { get; set; }
        public int DatabaseId { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public string Title { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSource { get; set; }
        public int ObjectId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectNameDisplay { get; set; }
        public int ColumnId { get; set; }
        public string ColumnPath { get; set; }
        public string ColumnName { get; set; }
        public string ColumnNameDisplay { get; set; }
        #region CustomFields
        public string CustomField_1_Value { get; set; }
        public string CustomField_2_Value { get; set; }
        public string CustomField_3_Value { get; set; }
        public string CustomField_4_Value { get; set; }
        public string CustomField_5_Value { get; set; }
        public string Comments { get; set; }
        #endregion
        #region Additional information
        public string Datatype { get; set; }
        public string Description { get; set; }
        public string ElementSubtype { get; set; }
        public string ElementSource { get; set; }
        public string ElementStatus { get; set; }
        #endregion

        /// <summary>
        /// Maps a slot number to its value: 3 returns CustomField_3_Value, while 0, 6 or a negative
        /// number falls to the default and returns null. ClassificationRule.GetCustomFieldValue
        /// returns an empty string for the same input.
        /// </summary>
        public string GetFieldValue(int i)
        {
            switch (i)
            {
                case 1: return CustomField_1_Value;
                case 2: return CustomField_2_Value;
                case 3: return CustomField_3_Value;
                case 4: return CustomField_4_Value;
                case 5: return CustomField_5_Value;
                default: return null;
            }
        }

        public Classification() {  }
        /// <summary>
        /// Calls the overridable Initialize on the reader's current row, so a subclass override
        /// runs here, before that subclass's constructor body.
        /// </summary>
        public Classification(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Only forwards to the base parameterless Initialize; no property of this class is touched
        /// here.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public override void Initialize(DbDataReader data)
        {
            SuggestionId = data.Field<int>("suggestion_id");
            DatabaseId = data.Field<int>("database_id");
            DatabaseType = data.Field<string>("database_type");
            DatabaseClass = data.Field<string>("database_class");
            Title = data.Field<string>("title");
            ObjectType = data.Field<string>("object_type");
            ObjectSubtype = data.Field<string>("object_subtype");
            ObjectSource = data.Field<string>("object_source");
            ObjectId = data.Field<int>("object_id");
            ObjectName = data.Field<string>("object_name");
            ObjectNameDisplay = data.Field<string>("object_name_display");
            ColumnId = data.Field<int>("column_id");
            ColumnPath = data.Field<string>("column_path");
            ColumnName = data.Field<string>("column_name");
            ColumnNameDisplay = data.Field<string>("column_name_display");
            ElementSource = data.Field<string>("element_source");
            ElementStatus = data.Field<string>("element_status");
            ElementSubtype = data.Field<string>("element_subtype");
            CustomField_1_Value = data.Field<string>("custom_field_1_value");
            CustomField_2_Value = data.Field<string>("custom_field_2_value");
            CustomField_3_Value = data.Field<string>("custom_field_3_value");
            CustomField_4_Value = data.Field<string>("custom_field_4_value");
            CustomField_5_Value = data.Field<string>("custom_field_5_value");
            Comments = data.Field<string>("comments");
            Datatype = data.Field<string>("datatype");
            Description = data.Field<string>("description");
            // The base loads its own fields from the same row after every property of this class
            // has been set.
            base.Initialize(data);
        }
    }
}
