/*
 * Flat image of one classificator row. It holds the title, the display name and three description
 * forms. For each of five custom field slots it also holds seven values: name, id, definition,
 * class id, field name and two profiling-disabled lists. Initialize reads every column by name
 * from the reader's current row. It replaces a null definition or profiling value with an empty
 * string, while names, ids and field names are kept as read. Each slot carries the same set of
 * values as a ClassificatorCustomField.
 */
using System.Data.Common;
using System.Diagnostics;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Classificator
{
    /// <summary>
    /// Debugger windows show an instance as its title followed by its id in parentheses, for
    /// example Customers (12).
    /// </summary>
    [DebuggerDisplay("{Title} ({ClassificatorId})")]
    public class ClassificatorDbDataModel : IInitializable
    {
        /// <summary>
        /// Primary key of the row, read from classificator_id.
        /// </summary>
        public int ClassificatorId { get; set; }
        public string Title { get; set; }
        public string DisplayName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// The description is kept in three forms, each read from its own column: description,
        /// description_plain and description_search.
        /// </summary>
        public string DescriptionSearch { get; set; }
        public string DescriptionPlain { get; set; }
        public string CustomField_1_Name { get; set; }
        /// <summary>
        /// Nullable, like the class id, so a slot can carry no id at all.
        /// </summary>
        public int? CustomField_1_Id { get; set; }
        public string CustomField_1_Definition { get; set; }
        public int? CustomField_1_ClassId { get; set; }
        public string CustomField_1_FieldName { get; set; }
        /// <summary>
        /// Comma-separated list; after Initialize it is never null.
        /// </summary>
        public string CustomField_1_Profiling_Distribution_Disabled { get; set; }
        public string CustomField_1_Profiling_Values_Disabled { get; set; }
        public string CustomField_2_Name { get; set; }
        public int? CustomField_2_Id { get; set; }
        public string CustomField_2_Definition { get; set; }
        public int? CustomField_2_ClassId { get; set; }
        public string CustomField_2_FieldName { get; set; }
        public string CustomField_2_Profiling_Distribution_Disabled { get; set; }
        public string CustomField_2_Profiling_Values_Disabled { get; set; }
        public string CustomField_3_Name { get; set; }
        public int? CustomField_3_Id { get; set; }
        public string CustomField_3_Definition { get; set; }
        public int? CustomField_3_ClassId { get; set; }
        public string CustomField_3_FieldName { get; set; }
        public string CustomField_3_Profiling_Distribution_Disabled { get; set; }
        public string CustomField_3_Profiling_Values_Disabled { get; set; }
        public string CustomField_4_Name { get; set; }
        public int? CustomField_4_Id { get; set; }
        public string CustomField_4_Definition { get; set; }
        public int? CustomField_4_ClassId { get; set; }
        public string CustomField_4_FieldName { get; set; }
        public string CustomField_4_Profiling_Distribution_Disabled { get; set; }
        public string CustomField_4_Profiling_Values_Disabled { get; set; }
        public string CustomField_5_Name { get; set; }
        public int? CustomField_5_Id { get; set; }
        public string CustomField_5_Definition { get; set; }
        public int? CustomField_5_ClassId { get; set; }
        public string CustomField_5_FieldName { get; set; }
        public string CustomField_5_Profiling_Distribution_Disabled { get; set; }
        public string CustomField_5_Profiling_Values_Disabled { get; set; }

        public ClassificatorDbDataModel() { }
        public ClassificatorDbDataModel(DbDataReader data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Virtual, and called by the reader constructor, so an override runs before the body of a
        /// subclass constructor.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            ClassificatorId = data.Field<int>("classificator_id");
            Title = data.Field<string>("title");
            DisplayName = data.Field<string>("display_name");
            Description = data.Field<string>("description");
            DescriptionPlain = data.Field<string>("description_plain");
            DescriptionSearch = data.Field<string>("description_search");
            // No default is applied to the name, unlike the definition and profiling columns of
            // the same slot.
            CustomField_1_Name = data.Field<string>("custom_field_1_name");
            CustomField_1_Id = data.Field<int?>("custom_field_1_id");
            // Coalescing to an empty string lets code that reads a definition split or trim it
            // without a null check.
            CustomField_1_Definition = data.Field<string>("custom_field_1_definition") ?? string.Empty;
            CustomField_1_ClassId = data.Field<int?>("custom_field_1_class_id");
            // This column uses the short cf1_ prefix rather than the custom_field_1_ prefix of its
            // neighbours; slots 2 to 5 follow the same pattern.
            CustomField_1_FieldName = data.Field<string>("cf1_field_name");
            // The distribution list comes from custom_field_1_profiling_disabled, whose name lacks
            // the word distribution; the values list has its own column.
            CustomField_1_Profiling_Distribution_Disabled = data.Field<string>("custom_field_1_profiling_disabled") ?? string.Empty;
            CustomField_1_Profiling_Values_Disabled = data.Field<string>("custom_field_1_profiling_values_disabled") ?? string.Empty;
            // Slots 2 to 5 repeat slot 1's seven reads, with the number changed in each column
            // name. Adding a slot needs all seven reads and seven properties.
            CustomField_2_Name = data.Field<string>("custom_field_2_name");
            CustomField_2_Id = data.Field<int?>("custom_field_2_id");
            CustomField_2_Definition = data.Field<string>("custom_field_2_definition") ?? string.Empty;
            CustomField_2_ClassId = data.Field<int?>("custom_field_2_class_id");
            CustomField_2_FieldName = data.Field<string>("cf2_field_name");
            CustomField_2_Profiling_Distribution_Disabled = data.Field<string>("custom_field_2_profiling_disabled") ?? string.Empty;
            CustomField_2_Profiling_Values_Disabled = data.Field<string>("custom_field_2_profiling_values_disabled") ?? string.Empty;
            CustomField_3_Name = data.Field<string>("custom_field_3_name");
            CustomField_3_Id = data.Field<int?>("custom_field_3_id");
            CustomField_3_Definition = data.Field<string>("custom_field_3_definition") ?? string.Empty;
            CustomField_3_ClassId = data.Field<int?>("custom_field_3_class_id");
            CustomField_3_FieldName = data.Field<string>("cf3_field_name");
            CustomField_3_Profiling_Distribution_Disabled = data.Field<string>("custom_field_3_profiling_disabled") ?? string.Empty;
            CustomField_3_Profiling_Values_Disabled = data.Field<string>("custom_field_3_profiling_values_disabled") ?? string.Empty;
            CustomField_4_Name = data.Field<string>("custom_field_4_name");
            CustomField_4_Id = data.Field<int?>("custom_field_4_id");
            CustomField_4_Definition = data.Field<string>("custom_field_4_definition") ?? string.Empty;
            CustomField_4_ClassId = data.Field<int?>("custom_field_4_class_id");
            CustomField_4_FieldName = data.Field<string>("cf4_field_name");
            CustomField_4_Profiling_Distribution_Disabled = data.Field<string>("custom_field_4_profiling_disabled") ?? string.Empty;
            CustomField_4_Profiling_Values_Disabled = data.Field<string>("custom_field_4_profiling_values_disabled") ?? string.Empty;
            // Slot 5 is the last one, matching Classification.NUMBER_OF_CLASSIFICATION_FIELDS.
            CustomField_5_Name = data.Field<string>("custom_field_5_name");
            CustomField_5_Id = data.Field<int?>("custom_field_5_id");
            CustomField_5_Definition = data.Field<string>("custom_field_5_definition") ?? string.Empty;
            CustomField_5_ClassId = data.Field<int?>("custom_field_5_class_id");
            CustomField_5_FieldName = data.Field<string>("cf5_field_name");
            CustomField_5_Profiling_Distribution_Disabled = data.Field<string>("custom_field_5_profiling_disabled") ?? string.Empty;
            CustomField_5_Profiling_Values_Disabled = data.Field<string>("custom_field_5_profiling_values_disabled") ?? string.Empty;
        }
    }
}
