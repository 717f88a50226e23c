/*
 * Builds one key-column entry of a Snowflake constraint from a reader row, with every property
 * fixed once built. Whether the key is primary comes from the caller's flag, not from the row, and
 * the position comes from the key_sequence column.
 */
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Snowlfake;
public class SnowflakeConstraint
{
    public string DatabaseName { get; private set; }
    public string TableSchema { get; private set; }
    public string TableName { get; private set; }
    public string ColumnName { get; private set; }
    public string Name { get; private set; }
    public string Description { get; private set; }
    public string Type { get; private set; }
    public bool IsPK { get; private set; }
    public int OrdinalPosition { get; private set; }

    public SnowflakeConstraint(DbDataReader data, bool isPk)
    {
        DatabaseName = data.Field<string>("database_name");
        TableSchema = data.Field<string>("schema_name");
        TableName = data.Field<string>("table_name");
        ColumnName = data.Field<string>("column_name");
        Name = data.Field<string>("constraint_name");
        Description = data.Field<string>("comment");
        // Type is "P" for a primary key and "U" otherwise, and IsPK is derived from it, so the two
        // always agree.
        Type = isPk ? "P" : "U";
        IsPK = Type.Equals("P");
        OrdinalPosition = data.Field<int>("key_sequence");
    }
}
