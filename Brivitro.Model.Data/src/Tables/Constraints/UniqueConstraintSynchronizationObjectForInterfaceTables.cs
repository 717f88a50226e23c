/*
 * Adds a column path to the shared DbDataReader mapping for interface tables. The base override
 * then reads every other column and the custom fields from the same row.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Helpers.Extensions;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObjectForInterfaceTables : UniqueConstraintSynchronizationObject
{
	#region Constructor
	public UniqueConstraintSynchronizationObjectForInterfaceTables(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(data);
	}
	#endregion

	#region Initialize
	public override void Initialize(DbDataReader data)
	{
		// Read with FieldOrDefault rather than Field, unlike the columns read by the base override
		// that runs next.
		ColumnPath = data.FieldOrDefault<string>("column_path");

		base.Initialize(data);
	}
	#endregion
}
