/*
 * Copies an SSAS constraint into the shared record field by field, sets IsPK when the source type
 * is "P", and then runs the parameterless base initialization.
 */
using System.Collections.Generic;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.SSAS;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObjectForSSAS : UniqueConstraintSynchronizationObject
{
	#region Constructor
	public UniqueConstraintSynchronizationObjectForSSAS(SsasConstraint data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(data);
	}
	#endregion

	#region Initialize
	public void Initialize(SsasConstraint data)
	{
		TableName = data.TableName;
		DatabaseName = data.DatabaseName;
		TableSchema = data.TableSchema;
		Name = data.Name;
		Type = data.Type;
		ColumnName = data.ColumnName;
		Description = data.Description;
		Disabled = data.Disabled;
		// Type must not be null on the source. Only an exact "P" marks a primary key.
		IsPK = data.Type.Equals("P");
		OrdinalPosition = data.OrdinalPosition;
		base.Initialize();
	}
	#endregion
}
