/*
 * Copies a MongoDB constraint into the shared record, with IsPK set when the type code is exactly
 * "P", and then runs the parameterless base initialization.
 */
using Brivitro.Model.Data.MongoDB;
using Brivitro.Model.Data.CustomFields;
using System.Collections.Generic;


namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObjectForMongoDB : UniqueConstraintSynchronizationObject
{
	public UniqueConstraintSynchronizationObjectForMongoDB(MongoDBConstraint data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(data);
	}

	public void Initialize(MongoDBConstraint data)
	{
		DatabaseName = data.DatabaseName;
		TableName = data.TableName;
		TableSchema = data.TableSchema;
		Name = data.Name;
		Type = data.Type;
		ColumnName = data.ColumnName;
		Description = data.Description;
		Disabled = data.Disabled;
		// Type must be non-null here, since Equals is called on it. It matches only an exact "P".
		IsPK = Type.Equals("P");
		ColumnName = data.ColumnName;
		OrdinalPosition = data.OrdinalPosition;
		base.Initialize();
	}
}
