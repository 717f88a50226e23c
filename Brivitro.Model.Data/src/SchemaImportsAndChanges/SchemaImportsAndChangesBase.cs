/*
 * Holds one row of schema import or change history, filling each property from the reader column
 * with the matching snake_case name. The reader constructor and Initialize do the same work. The
 * parameterless constructor leaves every property at its default so a derived class can fill the
 * row itself. Initialize here leaves ImportType and the three counts untouched, so rows that carry
 * those columns need a derived reader such as SchemaImportsAndChangesImportObject.
 */
using System;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.SchemaImportsAndChanges
{
    public abstract class SchemaImportsAndChangesBase : IInitializable
    {
        public SchemaImportsAndChangesBase()
        {

        }
        /// <summary>
        /// Reads the current row straight away, so the reader must already be positioned on a row
        /// that has every column Initialize asks for.
        /// </summary>
        public SchemaImportsAndChangesBase(DbDataReader data)
        {
            Initialize(data);
        }
        public int? UpdateId { get; set; }
        public DateTime UpdateDate { get; set; }
        public string ImportType { get; set; }
        public string ConnectionDetails { get; set; }
        public string User { get; set; }
        public string DBMSVersion { get; set; }
        public int AddedCount { get; set; }
        public int UpdatedCount { get; set; }
        public int DeletedCount { get; set; }
        public string ObjectDescription { get; set; }
        public DateTime? ObjectDescriptionDate { get; set; }
        public string ObjectDescriptionBy { get; set; }
        public string ObjectDefinition { get; set; }
        public string BeforeDefinition { get; set; }
        public string FunctionType { get; set; }
        public string BeforeFunctionType { get; set; }
        public string ObjectType { get; set; }
        public string BeforeObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string BeforeObjectSubtype { get; set; }
        public string SchemaUpdateDescription { get; set; }
        public DateTime? SchemaUpdateDescriptionDate { get; set; }
        public string SchemaUpdateDescriptionBy { get; set; }
        public int? ChangesId { get; set; }

        /// <summary>
        /// This method is not virtual, so a call through a SchemaImportsAndChangesBase reference
        /// runs this version even on a derived object, and the derived columns are not read.
        /// </summary>
        public void Initialize(DbDataReader data)
        {
            UpdateId = data.Field<int?>("update_id");
            // UpdateDate is the only non-nullable date read here, while the other two dates and
            // both ids are nullable.
            UpdateDate = data.Field<DateTime>("update_date");
            ConnectionDetails = data.Field<string>("connection_details");
            User = data.Field<string>("user");
            DBMSVersion = data.Field<string>("connection_dbms_version");
            ObjectType = data.Field<string>("object_type");
            BeforeObjectType = data.Field<string>("before_object_type");
            ObjectSubtype = data.Field<string>("object_subtype");
            BeforeObjectSubtype = data.Field<string>("before_object_subtype");
            FunctionType = data.Field<string>("function_type");
            BeforeFunctionType = data.Field<string>("before_function_type");
            ObjectDefinition = data.Field<string>("object_definition");
            BeforeDefinition = data.Field<string>("before_definition");
            ObjectDescription = data.Field<string>("object_description");
            ObjectDescriptionDate = data.Field<DateTime?>("object_description_date");
            ObjectDescriptionBy = data.Field<string>("object_description_by");
            SchemaUpdateDescription = data.Field<string>("schema_update_description");
            SchemaUpdateDescriptionDate = data.Field<DateTime?>("schema_update_description_date");
            SchemaUpdateDescriptionBy = data.Field<string>("schema_update_description_by");
            ChangesId = data.Field<int?>("changes_id");
        }
    }
}
