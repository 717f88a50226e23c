/*
 * Describes one problem found while importing rows from an interface table: which schema, table
 * and row, whether it is an error or a warning, and the message. Every construction path ends in
 * the private Initialize, which also derives IfIgnoredMessage, a short note on what the import
 * does with the row if the problem is ignored. That takes two steps: PrepareErrorMessage reduces a
 * message to a fixed key by prefix, and GetIfIgnoredMessage maps that key to an outcome.
 * GetJsonErrors expands a message holding a JSON object of errors and warnings into one object per
 * entry.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Brivitro.Model.Data.InterfaceTables
{
    public class InterfaceTableErrorObject : IInitializable
    {
        /// <summary>
        /// Maps message prefixes to the text tested by GetIfIgnoredMessage. Messages with variable
        /// detail after the prefix, such as the unrecognized value, reduce to the prefix itself,
        /// and the three 'object was not found' variants collapse into one key. No key is a prefix
        /// of another, so at most one key matches a message and enumeration order does not change
        /// the result.
        /// </summary>
        private static readonly Dictionary<string, string> ifIgnoredPreparedMessages = new Dictionary<string, string>
        {
            { "Unrecognized object_type value:", "Unrecognized object_type value:" },

            { "Unrecognized object_subtype value:", "Unrecognized object_subtype value:" },

            { "Unrecognized item_type value:", "Unrecognized item_type value:" },

            { "Unrecognized key_type value:", "Unrecognized key_type value:" },

            { "Unrecognized parameter_mode value:", "Unrecognized parameter_mode value:" },

            { "Incorrect value of the column_path:", "Incorrect value of the column_path:" },

            { "Unrecognized trigger_type value:", "Unrecognized trigger_type value:" },

            { "Source object was not found", "Object was not found"},

            { "Target object was not found", "Object was not found" },

            { "Processor object was not found", "Object was not found" },

            { "Invalid processor type.", "Invalid processor type." },

            { "Unclear process association", "Unclear process association" },

            { "Source or target column provided, while target or source columns is null", "Source or target column provided, while target or source columns is null" },

            { "Non-existing source columns", "Non-existing source columns" },

            { "Non-existing target columns", "Non-existing target columns" },

            { "Non-existing source parameter", "Non-existing source parameter" },

            { "Non-existing target parameter", "Non-existing target parameter" },

            { "Linked source [source_database_id] does not exist in [databases]", "Database was not found" },

            { "Report [external_id] is not unique in the database", "Report [external_id] is not unique in the database" }
        };
        /// <summary>
        /// True for errors and false for warnings when built by GetJsonErrors; from a reader it is
        /// the is_error column.
        /// </summary>
        public bool? IsError { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        /// <summary>
        /// Interpolation renders null as empty, so a null schema with table "orders" gives
        /// ".orders".
        /// </summary>
        public string TableWithSchema => $"{TableSchema}.{TableName}";
        public string RowId { get; set; }
        public string ErrorMessage { get; set; }
        public string IfIgnoredMessage { get; set; }

        public InterfaceTableErrorObject() { }

        public InterfaceTableErrorObject(bool? isError, string tableSchema, string tableName, string rowId, string errorMessage)
        {
            Initialize(isError, tableSchema, tableName, rowId, errorMessage);
        }

        public void Initialize(DbDataReader data)
        {
            Initialize(
                isError: data.Field<bool?>("is_error"),
                tableSchema: data.Field<string>("table_schema"),
                tableName: data.Field<string>("table_name"),
                rowId: data.Field<string>("row_id"),
                errorMessage: data.Field<string>("error_message")
                );
        }

        private void Initialize(bool? isError, string tableSchema, string tableName, string rowId, string errorMessage)
        {
            IsError = isError;
            TableSchema = tableSchema;
            TableName = tableName;
            RowId = rowId;
            ErrorMessage = errorMessage;
            // Runs after ErrorMessage is set because it derives from it; a null message throws
            // NullReferenceException at StartsWith in PrepareErrorMessage.
            IfIgnoredMessage = GetIfIgnoredMessage(ErrorMessage);
        }

        /// <summary>
        /// Cases are exact strings, trailing periods included, and anything unlisted returns null,
        /// meaning no outcome note. Example: "Unrecognized key_type value: XK" reduces to
        /// "Unrecognized key_type value:" and yields "Set as UK"; "Target object was not found"
        /// reduces to "Object was not found" and yields "Data lineage not imported".
        /// </summary>
        private static string GetIfIgnoredMessage(string errorMessage)
        {
            var preparedErrorMessage = PrepareErrorMessage(errorMessage);
            switch(preparedErrorMessage)
            {
                case "Missing object_type value.":
                case "Unrecognized object_type value:":
                case "Report external_id is not unique in the database.":
                case "Linked source external_id is an empty value.":
                case "Report external_id is an empty value.":
                    return "Object not imported";
                case "Process was not found in [data_lineage].":
                case "Process is not unique in the database.":
                case "Process processor_object_external_id is an empty value.":
                case "Process linked_source_id does not exist in [linked_sources].":
                    return "Process not imported";
                case "Missing object_subtype value.":
                case "Unrecognized object_subtype value:":
                    return "Set default subtype";
                case "Unrecognized item_type value:":
                case "Missing item_type value.":
                    return "Set as COLUMN";
                case "Missing key_type value.":
                case "Unrecognized key_type value:":
                    return "Set as UK";
                case "Missing parameter_mode value.":
                case "Unrecognized parameter_mode value:":
                    return "Set as IN";
                case "Row points to a non-existing foreign object.":
                case "Row points to a non-existing primary object.":
                case "Row points to a non-existing object.":
                case "Incorrect value of the column_path:":
                case "Invalid source object type.":
                case "Invalid target object type.":
                case "Invalid processor object type.":
                    return "Row not imported";
                case "Missing trigger_type value.":
                case "Unrecognized trigger_type value:":
                    return "Set as TRIGGER";
                case "Invalid processor type.":
                case "Object was not found":
                    return "Data lineage not imported";
                case "Source database was not found.":
                case "Target database was not found.":
                case "Processor database was not found.":
                    return "Data flow not imported";
                case "Unclear process association":
                    return "Data lineage flow added to the default process.";
                case "Non-existing source parameter":
                case "Non-existing target parameter":
                case "Non-existing source columns":
                case "Non-existing target columns":
                case "Source or target column provided, while target or source columns is null":
                    return "Data lineage flow added on object level.";
                // Reached through the linked-source key in the prefix table, which reduces that
                // message to this text.
                case "Database was not found":
                    return "Object not imported";
                case "Dataset external_id is not unique in the database.":
                    return "Object not imported";
                case "Only datasets can have an external id.":
                    return "Object not imported";
                case "Dataset external_id is an empty value.":
                    return "Object not imported";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns the mapped text for the key the message starts with; otherwise the message
        /// passes unchanged, so exact texts such as "Missing object_type value." reach the switch
        /// as they are.
        /// </summary>
        private static string PrepareErrorMessage(string errorMessage)
        {
            foreach (var message in ifIgnoredPreparedMessages.Keys)
            {
                if (errorMessage.StartsWith(message))
                    return ifIgnoredPreparedMessages[message];
            }

            return errorMessage;
        }

        /// <summary>
        /// ErrorMessage must hold a JSON object with both "errors" and "warnings" string arrays,
        /// since Select is called on each. The result lists all errors (IsError true) before all
        /// warnings (IsError false); each copies this object's schema, table and row id and gets
        /// its own IfIgnoredMessage. Example: {"errors":["Missing item_type value."],"warnings":[]}
        /// gives one error object with IfIgnoredMessage "Set as COLUMN".
        /// </summary>
        public List<InterfaceTableErrorObject> GetJsonErrors()
        {
            var errors = JsonSerializer.Deserialize<Model>(ErrorMessage);
            var errorObjects = errors.Errors.Select(x => new InterfaceTableErrorObject(isError: true, TableSchema, TableName, RowId, errorMessage: x));
            var warningObjects = errors.Warnings.Select(x => new InterfaceTableErrorObject(isError: false, TableSchema, TableName, RowId, errorMessage: x));
            return errorObjects.Concat(warningObjects).ToList();
        }

        /// <summary>
        /// Shape of the JSON payload read by GetJsonErrors; JsonPropertyName binds the lower-case
        /// keys.
        /// </summary>
        private class Model
        {
            [JsonPropertyName("errors")]
            public IEnumerable<string> Errors { get; set; }
            [JsonPropertyName("warnings")]
            public IEnumerable<string> Warnings { get; set; }
        }
    }
}
