/*
 * Extends the uses dependency row with a table name and title, read before the inherited columns.
 */
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Dependencies;

public class UsedByDependencyObject : UsesDependencyObject, IInitializable, Common.Interfaces.IStatus
{
	public string TableName { get; set; }
	public string TableTitle { get; set; }
	public UsedByDependencyObject()
	{

	}


	public UsedByDependencyObject(DbDataReader data)
	{
		Initialize(data);
	}
	/// <summary>
	/// The reader constructor runs the parameterless base constructor and then this override, so
	/// each column is read once. The two column sets don't overlap, so the order of the two reads
	/// doesn't matter.
	/// </summary>
	public override void Initialize(DbDataReader data)
	{
		TableName = data.Field<string>("table_name");// table_name
		TableTitle = data.Field<string>("table_title");// table_title
		base.Initialize(data);
	}
}
