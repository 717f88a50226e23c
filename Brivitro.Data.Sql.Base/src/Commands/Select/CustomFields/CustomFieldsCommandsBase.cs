/*
 * Reads custom field definitions, per-database documentation settings, distinct values and custom
 * field classes. Each method passes its own MethodInfo and an optional transaction to GetCommand,
 * attaches named parameters, and picks an executor that matches the result shape: objects, a
 * DataTable, a scalar or column values. Two methods use AddCustomParameter to splice SQL text into
 * the command, so their results depend on strings built here rather than on bound values.
 */
using Brivitro.Data.Base.Commands.Results;
using Brivitro.Data.Base.Interfaces.Select.CustomFields;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.CustomFields;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.CustomFields
{
    public class CustomFieldsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, ICustomFieldsCommands where ConnectionType : DbConnection, new()
    {
        public CustomFieldsCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Select.CustomFields")
        {
        }

        public List<CustomFieldObject> GetCustomFields(int? customFieldsLimit, IEnumerable<int> classificatorCustomFields, bool joinClassificatorCustomFields, DbTransaction transaction = null)
        {

            // Example: a limit of 5 and fields {3, 7} give TOP (5), WHERE [custom_field_id] not in
            // (3,7) and ORDER BY [ordinal_position], [title]. A null limit empties both TOP and
            // ORDER BY, and a null or empty list drops the WHERE. The ordering is added only when
            // there is a limit, so the rows that TOP keeps follow a fixed order.
            var command = GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddCustomParameter("CUSTOM_FIELDS_LIMIT", !customFieldsLimit.HasValue ? string.Empty : $"TOP ({customFieldsLimit})")
                .AddCustomParameter("CLASSIFICATOR_CUSTOM_FIELDS_CONDITION", (classificatorCustomFields == null || classificatorCustomFields.Count() == 0) ? string.Empty : $"WHERE [custom_field_id] not in ({string.Join(",",classificatorCustomFields)})")
                .AddCustomParameter("ORDER_BY", !customFieldsLimit.HasValue ? string.Empty : $"ORDER BY [ordinal_position], [title]");

            // Takes the same command, which already carries the three custom parameters, together
            // with joinClassificatorCustomFields.
            SetClassificatorCustomFieldsUnionAll(command, joinClassificatorCustomFields);
                        
            return command.ExecuteForObjects<CustomFieldObject>();
        }

        public DataTable GetDocumentationsCustomFieldsSettings(int databaseId, DbTransaction transaction = null)
            => GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .Execute();

        public List<DocumentationCustomFieldObject> GetDocumentationCustomFields(int? databaseId, int customFieldsLimit,
            DbTransaction transaction = null) =>
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", databaseId)
                .AddParameter("custom_fields_limit", customFieldsLimit)
                .ExecuteForObjects<DocumentationCustomFieldObject>();

        public bool CheckIfCustomFieldExists(string title,
            DbTransaction transaction = null) =>
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("title", title)
                .ExecuteScalarManaged<int?>() > 0;

        public List<string> GetCustomFieldDistinctValues(int customFieldId,
             DbTransaction transaction = null) =>
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("custom_field_id", customFieldId)
                .ExecuteForValues<string>("value");
        public List<ObjectTypeIdValue> GetCustomFieldValues(string customFieldColumnName,
            DbTransaction transaction = null) =>
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddCustomParameter("CUSTOM_FIELD_COLUMN_NAME", customFieldColumnName)
                .ExecuteForValues<ObjectTypeIdValue, string, int, string >("object_type", "id", "value");

        public List<CustomFieldClassObject> GetCustomFieldClasses(DbTransaction transaction = null) =>
            GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .ExecuteForObjects<CustomFieldClassObject>();
    }
}
