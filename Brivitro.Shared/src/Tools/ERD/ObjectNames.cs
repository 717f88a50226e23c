/*
 * Builds qualified table names as an optional database prefix, then the schema-qualified or plain
 * table name. Three overloads differ in how schema display is decided and whether a title is
 * appended. All three share the prefix rule. The prefix is added only when useDatabaseName is set,
 * relationTable differs from the table's id, the two database ids are not the same non-null value,
 * and the database name is non-empty. GetTableNameWithSchema does the schema.table join.
 */
using System.Text;

namespace Brivitro.Shared.Tools.ERD
{
    public static class ObjectNames
    {
        public static string GetTableObjectName(int? relationTable, int? currentTableDatabaseId, string currentTableDatabaseName, bool currentTableDatabaseShowSchema, int currentTableId, string currentTableSchema, string currentTableName, int? otherTableDatabaseId, bool otherTableDatabaseShowSchema, bool useDatabaseName)
        {
            var tableName = new StringBuilder();
            if (useDatabaseName)
            {
                // A null relationTable is unequal to every id, so it never suppresses the prefix;
                // a relationTable equal to the table id drops it.
                if (relationTable != currentTableId)
                {
                    // Two null ids count as different and keep the prefix. Example: ids 3 and 3
                    // drop it, ids 3 and 5 give "Db.", null and null give "Db.".
                    if (!(currentTableDatabaseId == otherTableDatabaseId && currentTableDatabaseId != null))
                    {
                        if (!string.IsNullOrEmpty(currentTableDatabaseName))
                        {
                            tableName.Append($"{currentTableDatabaseName}.");
                        }
                    }
                }
            }

            // The schema form is used unless both tables hide schemas: with flags false and false
            // the result is "Orders"; with either flag true it is "dbo.Orders", or "Orders" when
            // the schema is empty.
            if (currentTableDatabaseShowSchema == false && otherTableDatabaseShowSchema == false)
            {
                tableName.Append($"{currentTableName}");
            }
            else
            {
                tableName.Append(GetTableNameWithSchema(currentTableSchema, currentTableName, true));
            }
            return tableName.ToString();
        }

        public static string GetTableObjectName(bool contextShowSchema, int? relationTable, int? currentTableDatabaseId, bool currentTableDatabaseUseSchema, string currentTableDatabaseName, int currentTableId, string currentTableSchema, string currentTableName, int? otherTableDatabaseId, bool useDatabaseName)
        {
            var tableName = new StringBuilder();
            if (useDatabaseName)
            {
                if (relationTable != currentTableId)
                {
                    if (!(currentTableDatabaseId == otherTableDatabaseId && currentTableDatabaseId != null))
                    {
                        if (!string.IsNullOrEmpty(currentTableDatabaseName))
                        {
                            tableName.Append($"{currentTableDatabaseName}.");
                        }
                    }
                }
            }

            // The non-short-circuit | gives the same result as || here; either flag turns on the
            // schema form.
            if (contextShowSchema | currentTableDatabaseUseSchema)
            {
                tableName.Append(GetTableNameWithSchema(currentTableSchema, currentTableName, true));
            }
            else
            {
                tableName.Append($"{currentTableName}");
            }
            return tableName.ToString();
        }

        /// <summary>
        /// Same rules as the previous overload, with a non-empty title appended in parentheses,
        /// e.g. "Db.dbo.Orders (Order list)".
        /// </summary>
        public static string GetTableObjectName(bool contextShowSchema, int? relationTable, int? currentTableDatabaseId, bool currentTableDatabaseUseSchema, string currentTableDatabaseName, int currentTableId, string currentTableSchema, string currentTableName, string currentTableTitle, int? otherTableDatabaseId, bool useDatabaseName)
        {
            var tableName = new StringBuilder();
            if (useDatabaseName)
            {
                if (relationTable != currentTableId)
                {
                    if (!(currentTableDatabaseId == otherTableDatabaseId && currentTableDatabaseId != null))
                    {
                        if (!string.IsNullOrEmpty(currentTableDatabaseName))
                        {
                            tableName.Append($"{currentTableDatabaseName}.");
                        }
                    }
                }
            }

            if (contextShowSchema | currentTableDatabaseUseSchema)
            {
                tableName.Append(GetTableNameWithSchema(currentTableSchema, currentTableName, true));
            }
            else
            {
                tableName.Append($"{currentTableName}");
            }

            if (!string.IsNullOrEmpty(currentTableTitle))
            {
                tableName.Append($" ({currentTableTitle})");
            }
            return tableName.ToString();
        }

        /// <summary>
        /// A false useSchema or an empty schema returns just the table name, with null turned into
        /// "". Otherwise the result is "schema.table". Every shown caller passes true.
        /// </summary>
        private static string GetTableNameWithSchema(string tableSchema, string tableName, bool useSchema)
        {
            if (!useSchema)
            {
                return tableName ?? "";
            }

            if (string.IsNullOrEmpty(tableSchema))
            {
                return tableName ?? "";
            }

            return tableSchema + "." + tableName;
        }
    }
}
