/*
 * Holds one Dataverse unique-key column for the Dataverse synchronization object: when IsAltKey is
 * set, EntityKey, ColumnName and ColumnPosition describe it; otherwise Column does.
 */
using Microsoft.Xrm.Sdk.Metadata;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintDataverseWrapper
{
	public string ColumnName { get; set; }
	public string Database { get; set; }
	public int ColumnPosition { get; set; }
	public bool IsAltKey { get; set; }
	public EntityKeyMetadata EntityKey { get; set; }
	public AttributeMetadata Column { get; set; }
}
