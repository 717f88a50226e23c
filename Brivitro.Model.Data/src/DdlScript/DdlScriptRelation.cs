/*
 * Describes one foreign key relation between a referencing column and a referenced column, each
 * side with its own database, schema and table.
 */
namespace Brivitro.Model.Data.DdlScript;

public class DdlScriptRelation
{
	public DdlScriptRelation(string fkTableDatabaseName, string fkTable, string fkTableSchema, string fkColumn, string refTableDatabaseName, string pkTable, string refTableSchema, string refColumn, string relationName)
	{
		// Without a relation name, one is built from both sides: fkTable Orders, fkColumn
		// CustomerId, pkTable Customers and refColumn Id give Orders.CustomerId_Customers.Id.
		var constraintName = relationName ?? $"{fkTable}.{fkColumn}_{pkTable}.{refColumn}";
		RefTableName = pkTable;

		Name = constraintName;
		// Database and schema names fall back to empty strings on null, but table and column names
		// are stored as given and may stay null.
		FkTableDatabaseName = fkTableDatabaseName ?? string.Empty;
		FkTableName = fkTable;
		FkTableSchema = fkTableSchema ?? string.Empty;
		FkColumn = fkColumn;
		RefTableDatabaseName = refTableDatabaseName ?? string.Empty;
		RefTableName = pkTable;
		RefTableSchema = refTableSchema ?? string.Empty;
		RefColumn = refColumn;
	}
	/// <summary>
	/// Leaves every property null, for callers that set them one by one.
	/// </summary>
	public DdlScriptRelation()
	{
	}

	public string Name { get; set; }
	public string FkTableDatabaseName { get; set; }
	public string FkTableName { get; set; }
	public string FkTableSchema { get; set; }
	public string FkColumn { get; set; }
	public string RefTableDatabaseName { get; set; }
	public string RefTableName { get; set; }
	public string RefTableSchema { get; set; }
	public string RefColumn { get; set; }
}
