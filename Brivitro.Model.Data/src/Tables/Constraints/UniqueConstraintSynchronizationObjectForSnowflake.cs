/*
 * Copies a Snowflake constraint into the shared record, with IsPK set when the source type is "P",
 * and then runs the parameterless base initialization.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Snowlfake;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObjectForSnowflake : UniqueConstraintSynchronizationObject
{
	#region Constructor
	public UniqueConstraintSynchronizationObjectForSnowflake(SnowflakeConstraint data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(data);
	}
	#endregion

	#region Initialize
	public void Initialize(SnowflakeConstraint data)
	{
		TableName = data.TableName;
		DatabaseName = data.DatabaseName;
		TableSchema = data.TableSchema;
		Name = data.Name;
		Type = data.Type;
		ColumnName = data.ColumnName;
		Description = data.Description;
		// Disabled is not copied here, so it stays false. Type must not be null.
		IsPK = data.Type.Equals("P");
		OrdinalPosition = data.OrdinalPosition;
		base.Initialize();
	}
	#endregion
}
