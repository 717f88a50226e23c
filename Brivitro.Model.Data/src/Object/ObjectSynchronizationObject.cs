/*
 * Defines the common synchronization record for a catalog object and the ways to fill it: ADO.NET
 * readers, Cassandra rows, BigQuery rows, an existing TableObject, or subclasses that set
 * properties themselves. Each source-specific initializer maps the row's standard columns onto the
 * properties, then calls the matching CustomFieldsData initializer. Constructors store
 * ObjectsToLoadCustomFields, and for BigQuery FieldsToLoadCodes, before calling an initializer.
 * Dates pass through CheckMinimumDateTime, so values a SQL Server datetime cannot hold become
 * null.
 */
using Brivitro.Model.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlTypes;
using Cassandra;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Tables.Tables;
using Google.Cloud.BigQuery.V2;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationObject : CustomFieldsData, IInitializable
    {
        public string Name { get; set; }
        public string Schema { get; set; }
        public string DatabaseName { get; set; }
        public string Type { get; set; }
        public string Subtype { get; set; }
        public string Description { get; set; }
        public string Definition { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? ModifyDate { get; set; }
        public string Language { get; set; }
        public string FunctionType { get; set; }
        public string Location { get; set; }
        public string ExternalId { get; set; }
        public string JobStepDatabase { get; set; }
        public string ParentObjectExternalId { get; set; }
        public string ParentObjectSchema { get; set; }
        public string ParentObjectName { get; set; }
        public string ParentObjectType { get; set; }
        public int? LinkedSourceId { get; set; }
        /// <summary>
        /// No initializer in this class sets Url, EmbedUrl, Tag or Title; Title is filled by the
        /// SAP HANA subclass.
        /// </summary>
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
        public object Tag { get; set; }
        public string Title { get; set; }

        #region ------ CONSTRUCTOR --------
        public ObjectSynchronizationObject()
        {
        }

        /// <summary>
        /// Runs only the custom-field initialization; every descriptive property stays unset.
        /// </summary>
        public ObjectSynchronizationObject(IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize();
        }

        /// <summary>
        /// Initialize is virtual here. For a subclass that overrides it, such as the Oracle one,
        /// this call runs the subclass override before the subclass constructor body.
        /// </summary>
        public ObjectSynchronizationObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(data);
        }

        /// <summary>
        /// Cassandra rows go through InitializeForCassandra because a Row is not a DbDataReader.
        /// </summary>
        public ObjectSynchronizationObject(Row data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.InitializeForCassandra(data);
        }

        public ObjectSynchronizationObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string script)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(data, script);
        }
        /// <summary>
        /// FieldsToLoadCodes is set along with the custom-field list before the BigQuery row is
        /// read.
        /// </summary>
        public ObjectSynchronizationObject(BigQueryRow table, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, DateTime? modifyDate, Dictionary<int, string> fieldsToLoadCodes)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.FieldsToLoadCodes = fieldsToLoadCodes;
            this.Initialize(table, modifyDate); 
        }
		/// <summary>
		/// Initializing using TableObject
		/// </summary>
		public ObjectSynchronizationObject(TableObject obj)
		{
			// Copies properties one to one and calls no initializer. So this constructor leaves
			// custom fields untouched, and its dates skip CheckMinimumDateTime.
			this.Name = obj.Name;
			this.Schema = obj.Schema;
			this.DatabaseName = obj.DatabaseName;
			this.Type = obj.ObjectType;
			this.Subtype = obj.Subtype;
			this.Description = obj.Description;
			this.Definition = obj.Definition;
			this.CreateDate = obj.CreationDate;
			this.ModifyDate = obj.LastModificationDate;
			this.Language = obj.Language;
			this.ExternalId = obj.ExternalId;
			this.Location = obj.Location;
            this.LinkedSourceId = obj.LinkedSourceId;
        }

        #endregion
        #region Initializing

        /// <summary>
        /// Required columns are read with Field, and the optional ones from external_id onward with
        /// FieldOrDefault. Language is always null on this path. The final base call is the
        /// CustomFieldsData reader initializer, not this override.
        /// </summary>
        public override void Initialize(DbDataReader data)
        {
            this.Name = data.Field<string>("name");
            this.Schema = data.Field<string>("schema");
            this.DatabaseName = data.Field<string>("database_name");
            this.Type = data.Field<string>("type");
            this.Subtype = data.Field<string>("subtype");
            this.Description = data.Field<string>("description");
            this.Definition = data.Field<string>("definition");
            this.CreateDate = CheckMinimumDateTime(data.Field<DateTime?>("create_date"));
            this.ModifyDate = CheckMinimumDateTime(data.Field<DateTime?>("modify_date"));
            this.FunctionType = data.Field<string>("function_type");
            this.Language = null;
            this.ExternalId = data.FieldOrDefault<string>("external_id");
            this.Location = data.FieldOrDefault<string>("location");
            this.LinkedSourceId = data.FieldOrDefault<int?>("linked_source_id");
            this.JobStepDatabase = data.FieldOrDefault<string>("job_step_database");
            this.ParentObjectExternalId = data.FieldOrDefault<string>("parent_object_external_id");
            this.ParentObjectSchema = data.FieldOrDefault<string>("parent_object_schema");
            this.ParentObjectName = data.FieldOrDefault<string>("parent_object_name");
            this.ParentObjectType = data.FieldOrDefault<string>("parent_object_type");
            base.Initialize(data);
        }

        /// <summary>
        /// Skips the column mapping above and runs only the CustomFieldsData reader initializer;
        /// the Oracle subclass maps its own columns first.
        /// </summary>
        public void InitializeForOracle(DbDataReader data)
        {
            base.Initialize(data);
        }

        public void InitializeForCassandra(Row data)
        {
            this.Name = data.Field<string>("name");
            this.Schema = data.Field<string>("schema");
            this.DatabaseName = data.Field<string>("database_name");
            this.Type = data.Field<string>("type");
            this.Subtype = data.Field<string>("subtype");
            this.Description = data.Field<string>("description");
            this.Definition = data.Field<string>("definition");
            this.CreateDate = CheckMinimumDateTime(data.Field<DateTime?>("create_date"));
            this.ModifyDate = CheckMinimumDateTime(data.Field<DateTime?>("modify_date"));
            this.FunctionType = data.Field<string>("function_type");
			// Language is read only when Type is exactly FUNCTION, compared case-sensitively;
			// otherwise it keeps its current value.
			if (Type == "FUNCTION")
			{
			    this.Language = data.Field<string>("language");
			}
			// Unlike the reader paths, this ends with the parameterless custom-field initializer
			// and passes no row.
			base.Initialize();
        }

        /// <summary>
        /// Same mapping as the reader override, except Definition comes from script. Language,
        /// ExternalId, Location and the parent and job fields are not assigned.
        /// </summary>
        public void Initialize(DbDataReader data, string script)
        {
            this.Name = data.Field<string>("name");
            this.Schema = data.Field<string>("schema");
            this.DatabaseName = data.Field<string>("database_name");
            this.Type = data.Field<string>("type");
            this.Subtype = data.Field<string>("subtype");
            this.Description = data.Field<string>("description");
            this.Definition = script;
            this.CreateDate = CheckMinimumDateTime(data.Field<DateTime?>("create_date"));
            this.ModifyDate = CheckMinimumDateTime(data.Field<DateTime?>("modify_date"));
            this.FunctionType = data.Field<string>("function_type");
            base.Initialize(data);
        }

        /// <summary>
        /// ModifyDate comes from the modifyDate argument instead of a column, and the description
        /// is cleaned by PreapareDescription.
        /// </summary>
        public void Initialize(BigQueryRow data, DateTime? modifyDate)
        {
            this.Name = data.Field<string>("name");
            this.Schema = data.Field<string>("schema");
            this.DatabaseName = data.Field<string>("database_name");
            this.Type = data.Field<string>("type");
            this.Subtype = data.Field<string>("subtype");
            this.Description = PreapareDescription(data.Field<string>("description"));
            this.Definition = data.Field<string>("definition");
            this.CreateDate = CheckMinimumDateTime(data.Field<DateTime?>("create_date"));
            this.ModifyDate = CheckMinimumDateTime(modifyDate);
            this.FunctionType = data.Field<string>("function_type");
            base.Initialize(data);
        }

        /// <summary>
        /// Strips one leading and one trailing double quote, then turns each literal backslash-n
        /// pair into Environment.NewLine. For the quoted text "a\nb" the result is a, a line break,
        /// then b. Null or empty input gives null, but a lone quote becomes an empty string.
        /// </summary>
        private string PreapareDescription(string description)
        {
            if(string.IsNullOrEmpty(description))
                return null;
            if(description.StartsWith("\""))
                description = description.Substring(1, description.Length - 1);
            if(description.EndsWith("\""))
                description = description.Remove(description.Length - 1, 1);
            description = description.Replace("\\n", Environment.NewLine);
            return description;
        }

        /// <summary>
        /// Returns null for any date earlier than SqlDateTime.MinValue, such as DateTime.MinValue,
        /// so the value fits a SQL Server datetime. Null and in-range dates pass through unchanged.
        /// </summary>
        public static DateTime? CheckMinimumDateTime(DateTime? date)
        {
            if (date.HasValue && SqlDateTime.MinValue.Value > date)
            {
                return null;
            }
            return date;
        }

        #endregion
    }
}
