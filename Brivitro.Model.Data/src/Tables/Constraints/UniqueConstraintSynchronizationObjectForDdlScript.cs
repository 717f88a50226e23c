/*
 * Copies a constraint parsed from a DDL script into the shared record, then runs the parameterless
 * base initialization.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.DdlScript;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObjectForDdlScript : UniqueConstraintSynchronizationObject
{
	public UniqueConstraintSynchronizationObjectForDdlScript(DdlScriptConstraint data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(data);
	}

	public void Initialize(DdlScriptConstraint data)
	{
		TableName = data.TableName;
		DatabaseName = data.DatabaseName;
		TableSchema = data.TableSchema;
		Name = data.Name;
		Type = data.Type;
		ColumnName = data.ColumnName;
		Description = data.Description;
		Disabled = data.Disabled;
		// IsPK is taken from the parsed constraint as it is, not derived from Type as most other
		// sources do, so the two can disagree.
		IsPK = data.IsPK;
		OrdinalPosition = data.OrdinalPosition;
		base.Initialize();
	}
}
