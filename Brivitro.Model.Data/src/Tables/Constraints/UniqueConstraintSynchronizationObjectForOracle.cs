/*
 * Reads Oracle constraint rows and handles descending index columns, whose name comes from an
 * expression column. The override replaces the base mapping completely and never calls a base
 * Initialize, so no custom fields are loaded. Neither constructor sets ObjectsToLoadCustomFields.
 */
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObjectForOracle : UniqueConstraintSynchronizationObject
{
	public UniqueConstraintSynchronizationObjectForOracle()
	{

	}

	public UniqueConstraintSynchronizationObjectForOracle(DbDataReader data)
	{
		Initialize(data);
	}

	#region Initialize
	public override void Initialize(DbDataReader data)
	{
		DatabaseName = data.Field<string>("database_name");
		TableName = data.Field<string>("table_name");
		TableSchema = data.Field<string>("table_schema");
		Name = data.Field<string>("name");
		Type = data.Field<string>("type");
		Description = data.Field<string>("description");
		Disabled = data.Field<bool>("disabled");
		IsPK = Type.Equals("P");
		OrdinalPosition = data.Field<int?>("column_ordinal");
		string descend = data.Field<string>("descend");
		// Only an exact "DESC" counts; a null or other value gives an ascending column.
		IsDescend = descend != null && descend.Equals("DESC");
		if (IsDescend)
		{
			string nameExpression = data.Field<string>("column_name_exp");
			// Drops the first and last character, e.g. "\"AMOUNT\"" (length 8) gives Substring(1,
			// 6) = AMOUNT. The expression must be non-null and at least two characters long.
			nameExpression = nameExpression.Substring(1, nameExpression.Length - 2);
			ColumnName = nameExpression;
		}
		else
		{
			ColumnName = data.Field<string>("column_name");
		}
		// Reads the same disabled column as Disabled, so both flags always agree for Oracle rows.
		IsDisabled = data.Field<bool>("disabled");
	}
	#endregion
}
