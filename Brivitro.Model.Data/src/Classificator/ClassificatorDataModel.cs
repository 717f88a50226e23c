/*
 * Maps one DbDataReader row onto a classificator record: an id, a title and five numbered
 * custom-field slots, each holding a name, an optional id, a definition and an optional class id.
 * The reader constructor fills the object at once. The parameterless one leaves it empty for a
 * later Initialize call. Initialize reads the 22 columns by their snake_case names from the row
 * the reader currently points at, using the Field extension.
 */
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Classificator
{
    public class ClassificatorDataModel : IInitializable
    {
        public int ClassificatorId { get; set; }
        public string Title { get; set; }
        public string CustomField_1_Name { get; set; }
        /// <summary>
        /// Id and ClassId are nullable in each slot, so an unset slot can be represented as null
        /// rather than 0.
        /// </summary>
        public int? CustomField_1_Id { get; set; }
        public string CustomField_1_Definition { get; set; }
        public int? CustomField_1_ClassId { get; set; }
        public string CustomField_2_Name { get; set; }
        public int? CustomField_2_Id { get; set; }
        public string CustomField_2_Definition { get; set; }
        public int? CustomField_2_ClassId { get; set; }
        public string CustomField_3_Name { get; set; }
        public int? CustomField_3_Id { get; set; }
        public string CustomField_3_Definition { get; set; }
        public int? CustomField_3_ClassId { get; set; }
        public string CustomField_4_Name { get; set; }
        public int? CustomField_4_Id { get; set; }
        public string CustomField_4_Definition { get; set; }
        public int? CustomField_4_ClassId { get; set; }
        public string CustomField_5_Name { get; set; }
        public int? CustomField_5_Id { get; set; }
        public string CustomField_5_Definition { get; set; }
        public int? CustomField_5_ClassId { get; set; }

        /// <summary>
        /// Leaves every property at its default until Initialize is called: ClassificatorId is 0,
        /// and the strings and nullable ids are null.
        /// </summary>
        public ClassificatorDataModel()
        {
        }

        /// <summary>
        /// Because Initialize is virtual, an override in a derived class is what this constructor
        /// runs, and it runs before the derived constructor's own body.
        /// </summary>
        public ClassificatorDataModel(DbDataReader data)
        {
            this.Initialize(data);
        }

        /// <summary>
        /// Overwrites all 22 properties from the current row, so the same object can be refilled by
        /// calling this again after the reader advances.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            this.ClassificatorId = data.Field<int>("classificator_id");
            this.Title = data.Field<string>("title");
            this.CustomField_1_Name = data.Field<string>("custom_field_1_name");
            this.CustomField_1_Id = data.Field<int?>("custom_field_1_id");
            // The fallback means each Definition is an empty string rather than null after
            // Initialize, while Name, Title and the id properties keep whatever Field returns.
            this.CustomField_1_Definition = data.Field<string>("custom_field_1_definition") ?? string.Empty;
            this.CustomField_1_ClassId = data.Field<int?>("custom_field_1_class_id");
            this.CustomField_2_Name = data.Field<string>("custom_field_2_name");
            this.CustomField_2_Id = data.Field<int?>("custom_field_2_id");
            this.CustomField_2_Definition = data.Field<string>("custom_field_2_definition") ?? string.Empty;
            this.CustomField_2_ClassId = data.Field<int?>("custom_field_2_class_id");
            this.CustomField_3_Name = data.Field<string>("custom_field_3_name");
            this.CustomField_3_Id = data.Field<int?>("custom_field_3_id");
            this.CustomField_3_Definition = data.Field<string>("custom_field_3_definition") ?? string.Empty;
            this.CustomField_3_ClassId = data.Field<int?>("custom_field_3_class_id");
            this.CustomField_4_Name = data.Field<string>("custom_field_4_name");
            this.CustomField_4_Id = data.Field<int?>("custom_field_4_id");
            this.CustomField_4_Definition = data.Field<string>("custom_field_4_definition") ?? string.Empty;
            this.CustomField_4_ClassId = data.Field<int?>("custom_field_4_class_id");
            this.CustomField_5_Name = data.Field<string>("custom_field_5_name");
            this.CustomField_5_Id = data.Field<int?>("custom_field_5_id");
            this.CustomField_5_Definition = data.Field<string>("custom_field_5_definition") ?? string.Empty;
            this.CustomField_5_ClassId = data.Field<int?>("custom_field_5_class_id");
        }
    }
}
