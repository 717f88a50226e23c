/*
 * Describes one table constraint for a DDL script: where it sits (database, schema, table,
 * column), its name and type, and whether it is a primary key.
 */
using System;

namespace Brivitro.Model.Data.DdlScript;

public class DdlScriptConstraint
{
	public string DatabaseName { get; set; }
	public bool IsPK { get; private set; }
	public string TableName { get; set; }
	public string TableSchema { get; set; }
	public string Name { get; set; }
	public string Type { get; set; }
	public string ColumnName { get; set; }
	public string Description { get; set; }
	public bool Disabled { get; set; }
	public int? OrdinalPosition { get; set; }

	/// <summary>
	/// Null text arguments become empty strings, so only Description can still be null after
	/// construction. Every constraint starts enabled at ordinal position 1, and IsPK can be set
	/// only here.
	/// </summary>
	public DdlScriptConstraint(string name, string tableName, string tableSchema, string dbname, string columnName, string type, bool isPk)
	{
		Name = name ?? string.Empty;
		DatabaseName = dbname ?? string.Empty;
		TableSchema = tableSchema ?? string.Empty;
		TableName = tableName ?? string.Empty;
		ColumnName = columnName ?? string.Empty;
		Type = type ?? string.Empty;
		Disabled = false;
		OrdinalPosition = 1;
		IsPK = isPk;
	}
}
