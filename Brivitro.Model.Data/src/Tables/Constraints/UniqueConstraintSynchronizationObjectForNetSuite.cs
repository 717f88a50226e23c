/*
 * Reads NetSuite constraint rows, where the database name comes from the caller and not from the
 * row. Description and disabled are not read, so they keep their defaults. The parameterless base
 * initialization is used, so no custom fields are read from the row.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Helpers.Extensions;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObjectForNetSuite : UniqueConstraintSynchronizationObject
{
	#region Constructor
	public UniqueConstraintSynchronizationObjectForNetSuite(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		// Set before Initialize, which never writes DatabaseName.
		DatabaseName = databaseName;
		Initialize(data);
	}
	#endregion

	#region Initialize
	/// <summary>
	/// Declared without override, so it hides the base Initialize(DbDataReader). A call through a
	/// base-typed reference would run the base mapping instead of this one.
	/// </summary>
	public void Initialize(DbDataReader data)
	{
		TableName = data.Field<string>("table_name");
		TableSchema = data.Field<string>("table_schema");
		Name = data.Field<string>("name");
		Type = data.Field<string>("type");
		ColumnName = data.Field<string>("column_name");
		IsPK = Type.Equals("P");
		OrdinalPosition = data.Field<int?>("column_ordinal");

		base.Initialize();
	}
	#endregion
}
