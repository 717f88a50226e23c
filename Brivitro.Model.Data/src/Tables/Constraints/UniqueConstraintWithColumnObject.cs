/*
 * Extends a stored unique constraint with one of its columns, read from the same joined
 * DbDataReader row. Initialize reads the column fields first, then hands the row to the
 * constraint's own mapping and, through it, to the custom fields.
 */
using Brivitro.Model.Data.Tables.Constraints;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintWithColumnObject : UniqueConstraintObject, IBasicIdentification
{
	#region Properties
	/// <summary>
	/// The column fields are nullable ints, so the row may hold nulls here, unlike
	/// unique_constraint_id in the base, which is read as a plain int.
	/// </summary>
	public int? UniqueConstraintColumnId { get; set; }
	public int? ColumnId { get; set; }
	public int? ColumnParentId { get; set; }
	public int? OrdinalPosition { get; set; }
	public string ColumnName { get; set; }
	public string ColumnPath { get; set; }
	public string ColumnTitle { get; set; }
	#endregion

	#region Constructors
	public UniqueConstraintWithColumnObject()
	{
	}

	public UniqueConstraintWithColumnObject(DbDataReader data)
	{
		Initialize(data);
	}
	#endregion

	#region Initializing
	public override void Initialize()
	{
		base.Initialize();
	}

	/// <summary>
	/// The base call must stay, since it fills the constraint fields and custom fields from the
	/// same row.
	/// </summary>
	public override void Initialize(DbDataReader data)
	{
		UniqueConstraintColumnId = data.Field<int?>("unique_constraint_column_id");
		ColumnId = data.Field<int?>("column_id");
		OrdinalPosition = data.Field<int?>("ordinal_position");
		ColumnName = data.Field<string>("column_name");
		ColumnTitle = data.Field<string>("column_title");
		ColumnPath = data.Field<string>("column_path");
		ColumnParentId = data.Field<int?>("column_parent_id");

		base.Initialize(data);
	}
	#endregion
}
