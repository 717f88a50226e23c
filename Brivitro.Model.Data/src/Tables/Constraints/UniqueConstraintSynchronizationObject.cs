/*
 * Builds a flat, per-column record of a unique or primary-key constraint, so constraints read from
 * different sources can be matched against each other. Each row names a database, schema, table,
 * constraint, type code and one column, so a constraint over several columns gives several
 * objects. Rows come from a DbDataReader, a Cassandra Row or a UniqueConstraintBaseObject, and
 * source-specific subclasses fill the same properties from their own shapes. Every path sets IsPK
 * from Type and then runs a base Initialize. Callers set ObjectsToLoadCustomFields before
 * Initialize. Hash combines only the constraint-level names, so all columns of one constraint
 * share it.
 */
using Brivitro.Model.Extensions;
using Cassandra;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Helpers.Extensions;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintSynchronizationObject : CustomFieldsData, IInitializable
{
	/// <summary>
	/// Recomputed on every read, so it follows later changes to the five properties it uses.
	/// </summary>
	public int Hash => GetHashKey();

	#region Properties
	public string DatabaseName { get; set; }
	public bool IsPK { get; set; }
	public string TableName { get; set; }
	public string TableSchema { get; set; }
	public string Name { get; set; }
	public string Type { get; set; }
	public string ColumnName { get; set; }
	public string Description { get; set; }
	/// <summary>
	/// Disabled and IsDisabled are separate flags; of the classes shown, only the Oracle subclass
	/// sets IsDisabled.
	/// </summary>
	public bool Disabled { get; set; }
	public int? OrdinalPosition { get; set; }
	public string ColumnPath { get; set; }
	public bool IsDescend { get; set; }
	public bool IsDisabled { get; set; }
	#endregion

	#region Constructor
	public UniqueConstraintSynchronizationObject()
	{
		Initialize();
	}

	/// <summary>
	/// ObjectsToLoadCustomFields is assigned before Initialize, so it is already set when the base
	/// initialization runs inside that call.
	/// </summary>
	public UniqueConstraintSynchronizationObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(data);
	}

	public UniqueConstraintSynchronizationObject(Row data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(data);
	}

	public UniqueConstraintSynchronizationObject(UniqueConstraintBaseObject data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
	{
		ObjectsToLoadCustomFields = objectsToLoadCustomFields;
		Initialize(data);
	}
	#endregion

	#region Initialize
	public override void Initialize()
	{
		base.Initialize();
	}

	public override void Initialize(DbDataReader data)
	{
		DatabaseName = data.Field<string>("database_name");
		TableName = data.Field<string>("table_name");
		TableSchema = data.Field<string>("table_schema");
		Name = data.Field<string>("name");
		Type = data.Field<string>("type");
		ColumnName = data.Field<string>("column_name");
		Description = data.Field<string>("description");
		Disabled = data.Field<bool>("disabled");
		// Type must not be null here, since Equals is called on it. Only an exact, case-sensitive
		// "P" sets IsPK.
		IsPK = Type.Equals("P");
		OrdinalPosition = data.Field<int?>("column_ordinal");

		base.Initialize(data);
	}

	/// <summary>
	/// Same column mapping as the DbDataReader overload, but for a Cassandra Row.
	/// </summary>
	public void Initialize(Row data)
	{
		DatabaseName = data.Field<string>("database_name");
		TableName = data.Field<string>("table_name");
		TableSchema = data.Field<string>("table_schema");
		Name = data.Field<string>("name");
		Type = data.Field<string>("type");
		ColumnName = data.Field<string>("column_name");
		Description = data.Field<string>("description");
		Disabled = data.Field<bool>("disabled");
		IsPK = Type.Equals("P");
		OrdinalPosition = data.Field<int?>("column_ordinal");
		// The parameterless base Initialize is used here, so nothing from the Row is passed to
		// CustomFieldsData.
		base.Initialize();
	}

	/// <summary>
	/// Copies the constraint fields from an already loaded object. ColumnPath, IsDescend and
	/// IsDisabled are not copied and stay at their defaults.
	/// </summary>
	public void Initialize(UniqueConstraintBaseObject data)
	{
		Name = data.Name;
		DatabaseName = data.DatabaseName;
		TableSchema = data.TableSchema;
		TableName = data.TableName;
		ColumnName = data.ColumnName;
		Type = data.Type;
		Description = data.Description;
		Disabled = data.Disabled;
		IsPK = Type.Equals("P");
		OrdinalPosition = data.OrdinalPosition;

		base.Initialize();
	}
	#endregion

	#region GetHashKey
	/// <summary>
	/// Hashing added for performance.
	/// It helps with matching between DB UCs and Repository UCs.
	/// DbCollectionExtensions.Fill() uses collection.First() with complex 
	/// where clauses using multiple string comparisons that are slower than comparing hashes.
	/// </summary>
	/// <returns>Hash</returns>
	private int GetHashKey()
	{
		// A null part adds 0 to the hash instead of throwing. ColumnName and OrdinalPosition are
		// left out, so they do not affect the hash.
		int databaseNameHash = DatabaseName == null ? 0 : DatabaseName.GetHashCode();
		int tableSchemaHash = TableSchema == null ? 0 : TableSchema.GetHashCode();
		int tableNameHash = TableName == null ? 0 : TableName.GetHashCode();
		int nameHash = Name == null ? 0 : Name.GetHashCode();
		int typeHash = Type == null ? 0 : Type.GetHashCode();

		// Each step multiplies by 17 and adds the next part; with all five parts null the result
		// is 17, 289, 4913, 83521, 1419857 and finally 24137569. Large values wrap around silently
		// in the default unchecked context.
		int hash = 17;
		hash = hash * 17 + databaseNameHash;
		hash = hash * 17 + tableSchemaHash;
		hash = hash * 17 + tableNameHash;
		hash = hash * 17 + nameHash;
		hash = hash * 17 + typeHash;

		return hash;
	}
	#endregion
}
