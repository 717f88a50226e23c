/*
 * Holds one relation between a primary-key table and a foreign-key table, with their object types,
 * name, title, status and timestamps, read from a DbDataReader row. The reader constructor runs
 * Initialize, which is virtual so subclasses can read more columns. The parameterless constructor
 * leaves all values at their defaults.
 */
using Brivitro.Helpers.Extensions;
using System;
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Model.Data.Tables.Relations;

public class RelationTablesObject : IInitializable, IStatus
{
	#region Properties
	public int PkTableId { get; set; }
	public int FkTableId { get; set; }
	/// <summary>
	/// Read as an int from the isFk column, not as a bool.
	/// </summary>
	public int IsFk { get; set; }
	public string PkObjectType { get; set; }
	public string FkObjectType { get; set; }
	public string Source { get; set; }
	public string Name { get; set; }
	public string Title { get; set; }
	public string Status { get; set; }
	public DateTime CreationDate { get; set; }
	public DateTime LastModificationDate { get; set; }
	#endregion

	#region Constructors
	public RelationTablesObject()
	{
	}

	public RelationTablesObject(DbDataReader data)
	{
		Initialize(data);
	}
	#endregion

	#region Initialization
	/// <summary>
	/// Every column is read with a non-nullable type for the ids and dates, so those columns must
	/// hold values in the row.
	/// </summary>
	public virtual void Initialize(DbDataReader data)
	{
		PkTableId = data.Field<int>("pk_table_id");
		FkTableId = data.Field<int>("fk_table_id");
		IsFk = data.Field<int>("isFk");
		PkObjectType = data.Field<string>("pk_object_type");
		FkObjectType = data.Field<string>("fk_object_type");
		Source = data.Field<string>("source");
		Name = data.Field<string>("name");
		Title = data.Field<string>("title");
		Status = data.Field<string>("status");
		CreationDate = data.Field<DateTime>("creation_date");
		LastModificationDate = data.Field<DateTime>("last_modification_date");
	}
	#endregion
}
