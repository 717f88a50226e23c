/*
 * Maps a Dataverse alternate key column or a single attribute onto the shared constraint record.
 * IsAltKey chooses which part of the wrapper is read. Then the database name is set, the schema is
 * set to empty, and the base initialization runs.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObjectForDataverse : UniqueConstraintSynchronizationObject
{
	public UniqueConstraintSynchronizationObjectForDataverse(UniqueConstraintDataverseWrapper data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(data);
	}

	public void Initialize(UniqueConstraintDataverseWrapper data)
	{
		if (data.IsAltKey)
		{
			TableName = data.EntityKey.EntityLogicalName;
			Name = data.EntityKey.LogicalName;
			ColumnName = data.ColumnName;
			Type = "U";
			IsPK = false;
			OrdinalPosition = data.ColumnPosition;
		}
		else
		{
			TableName = data.Column.EntityLogicalName;
			Name = data.Column.SchemaName;
			// IsPrimaryId is a nullable bool, so both null and false give type "U" and IsPK false.
			Type = data.Column.IsPrimaryId == true ? "P" : "U";
			IsPK = data.Column.IsPrimaryId == true;
			ColumnName = data.Column.LogicalName;
			OrdinalPosition = data.Column.ColumnNumber;
		}
		DatabaseName = data.Database;
		// An empty string rather than null, so the schema adds the empty string's hash code to
		// Hash rather than 0.
		TableSchema = string.Empty;
		base.Initialize();
	}
}
