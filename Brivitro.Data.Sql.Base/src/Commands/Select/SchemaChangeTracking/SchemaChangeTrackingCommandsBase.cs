/*
 * Reads schema-change tracking data. GetDocumentationReport runs a filtered query and maps each
 * row to a SchemaChangeTrackingObject, and CheckIfEnabled reports whether tracking is on from a
 * single scalar value. Both fetch their command by passing the current method to GetCommand.
 */
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.SchemaChangeTracking;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.SchemaChangeTracking
{
	public class SchemaChangeTrackingCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, Data.Base.Interfaces.Select.SchemaChangeTracking.ISchemaChangeTrackingCommands
		where ConnectionType : DbConnection, new()
	{
		public SchemaChangeTrackingCommandsBase(ConfigurationDataBase configurationData, string connectionString)
			: base(configurationData, @"Select.SchemaChangeTracking")
		{

		}

		public List<SchemaChangeTrackingObject> GetDocumentationReport(int? documentationId, int? moduleId, string objectType, int? objectId, string objectSchema, string objectName,
			DateTime? dateFrom, DateTime? dateTo, bool lastChangeOnly, DbTransaction transaction = null)
		{
			// Nullable filters pass straight through, so a null id or name reaches the command as
			// a null value. The DateTime? and bool arguments are cast to object so the call binds
			// to an AddParameter overload that takes object.
			return GetCommand(MethodBase.GetCurrentMethod(), transaction)
				.AddParameter("documentation_id", documentationId)
				.AddParameter("object_type", objectType)
				.AddParameter("module_id", moduleId)
				.AddParameter("object_id", objectId)
				.AddParameter("object_schema", objectSchema)
				.AddParameter("object_name", objectName)
				.AddParameter("date_from", (object)dateFrom)
				.AddParameter("date_to", (object)dateTo)
				.AddParameter("last_change_only", (object)lastChangeOnly)
				.ExecuteForObjects<SchemaChangeTrackingObject>();
		}

		public bool CheckIfEnabled(DbTransaction transaction = null)
		{
			// as int? yields null for a null or non-int scalar, and null == 10 is false, so only
			// an int result of exactly 10 returns true.
			return GetCommand(MethodBase.GetCurrentMethod(), transaction).ExecuteScalarManaged() as int? == 10;
		}
	}
}
