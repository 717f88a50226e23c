/*
 * Copies a DynamoDB constraint into the shared record field by field, sets IsPK when the type code
 * is exactly "P", and then runs the parameterless base initialization.
 */
using System;
using System.Collections.Generic;
using Brivitro.Model.Data.DynamoDB;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObjectForDynamoDB : UniqueConstraintSynchronizationObject
{
	public UniqueConstraintSynchronizationObjectForDynamoDB(DynamoDBConstraint constraint, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(constraint);
	}

	public void Initialize(DynamoDBConstraint constraint)
	{
		DatabaseName = constraint.DatabaseName;
		TableName =	constraint.TableName;
		TableSchema = constraint.TableSchema;
		Name = constraint.Name;
		Type = constraint.Type;
		ColumnName = constraint.ColumnName;
		Description = constraint.Description;
		Disabled = constraint.Disabled;
		// Type must be non-null, since Equals is called on it.
		IsPK = Type.Equals("P");
		OrdinalPosition = constraint.OrdinalPosition;
		base.Initialize();
	}
}
