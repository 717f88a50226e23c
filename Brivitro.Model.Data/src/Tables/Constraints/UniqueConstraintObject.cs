/*
 * Represents one stored unique constraint of a table, filled from a DbDataReader row through its
 * named columns. The reader constructor runs Initialize(DbDataReader), which sets the constraint's
 * own fields and then passes the same row to CustomFieldsData for custom fields. The parameterless
 * constructor leaves every property at its default.
 */
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Helpers.Extensions;
using System.Data.Common;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Tables.Constraints;

public class UniqueConstraintObject : CustomFieldsData, IInitializable, IDescription, IStatus
{
	#region Properties
	public int UniqueConstraintId { get; set; }
	public int TableId { get; set; }
	public string Source { get; set; }
	public string Name { get; set; }
	public string Description { get; set; }
	public bool PrimaryKey { get; set; }
	public string Status { get; set; }
	public bool? Disabled { get; set; }
	#endregion

	#region Constructors
	public UniqueConstraintObject()
	{
	}

	public UniqueConstraintObject(DbDataReader data)
	{
		Initialize(data);
	}
	#endregion

	#region Initialize
	public override void Initialize()
	{
		base.Initialize();
	}

	/// <summary>
	/// Own fields are set before the base call, which reads from the same row. Disabled is read as
	/// bool? and can stay null, while primary_key is read as a plain bool.
	/// </summary>
	public override void Initialize(DbDataReader data)
	{
		UniqueConstraintId = data.Field<int>("unique_constraint_id");
		TableId = data.Field<int>("table_id");
		Source = data.Field<string>("source");
		Name = data.Field<string>("name");
		Description = data.Field<string>("description");
		PrimaryKey = data.Field<bool>("primary_key");
		Status = data.Field<string>("status");
		Disabled = data.Field<bool?>("disabled");

		base.Initialize(data);
	}
	#endregion
}
