/*
 * Copies a Neo4j constraint into the shared record field by field, sets IsPK when the source type
 * is "P", and then runs the parameterless base initialization.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Neo4j;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObjectForNeo4j : UniqueConstraintSynchronizationObject
{
	#region Constructor
	public UniqueConstraintSynchronizationObjectForNeo4j(Neo4jConstraint data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(data);
	}
	#endregion

	#region Initialize
	public void Initialize(Neo4jConstraint data)
	{
		TableName = data.TableName;
		DatabaseName = data.DatabaseName;
		TableSchema = data.TableSchema;
		Name = data.Name;
		Type = data.Type;
		ColumnName = data.ColumnName;
		Description = data.Description;
		Disabled = data.Disabled;
		// Reads Type from the source object rather than the property, which holds the same value;
		// it must not be null.
		IsPK = data.Type.Equals("P");
		OrdinalPosition = data.OrdinalPosition;
		base.Initialize();
	}
	#endregion
}
