/*
 * Renders the join condition of a diagram link between two tables as text such as "A.x = B.y and
 * A.z = B.w". The public GetJoin filters the column pairs and picks each pair's name form (plain,
 * color-tagged or HTML). It passes each pair, with both nodes' database, schema and table data, to
 * the private GetJoin. That method qualifies both table names through ObjectNames and decides
 * which side goes left of the equals sign.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Shared.Tools.ERD
{
    public static class LinkJoins
    {
        public static string GetJoin(bool formatted, bool forHtml, INode toNode, INode fromNode, IEnumerable<IColumn> columns)
        {
            if (toNode == null || fromNode == null)
            {
                // Null nodes give an empty string; a null columns sequence would still throw at
                // the Where call.
                return string.Empty; // !!WARN: using this is not a good idea (error with no chance to throw exception), but it retains backward compatibility
            }

            // Pairs with a negative id on either side are left out; ToList fixes the count used to
            // size the array and drive the loop.
            var filteredColumns = columns.Where(x => x.ColumnPkId >= 0 && x.ColumnFkId >= 0).ToList();
            var joins = new string[filteredColumns.Count];
            for (var i = 0; i < filteredColumns.Count; i++)
            {
                // toNode is the FK side and fromNode the PK side. Passing getPkRelations true puts
                // the FK column on the left. relationTable null compares unequal to every table
                // id, so the database prefix depends only on whether the two database ids differ.
                joins[i] = GetJoin(
                    true,
                    true,
                    null,
                    toNode.DatabaseId,
                    toNode.ShowSchema,
                    toNode.DatabaseName,
                    toNode.TableId,
                    toNode.Schema,
                    toNode.Label,
                    formatted ? (forHtml ? filteredColumns[i].ColumnFkFullNameFormattedForHtml : filteredColumns[i].ColumnFkFullNameFormatted) : filteredColumns[i].ColumnFkFullName,
                    fromNode.DatabaseId,
                    fromNode.ShowSchema,
                    fromNode.DatabaseName,
                    fromNode.TableId,
                    fromNode.Schema,
                    fromNode.Label,
                    formatted ? (forHtml ? filteredColumns[i].ColumnPkFullNameFormattedForHtml : filteredColumns[i].ColumnPkFullNameFormatted) : filteredColumns[i].ColumnPkFullName);
            }
            // With no pairs left after filtering, string.Join returns an empty string.
            return string.Join(" and ", joins);
        }

        private static string GetJoin(
            bool contextDatabaseShowSchema,
            bool getPkRelations,
            int? relationTable,
            int? fkDatabaseId,
            bool fkShowSchema,
            string fkDatabase,
            int? fkTableId,
            string fkSchema,
            string fkTableName,
            string fkColumnName,
            int? pkDatabaseId,
            bool pkShowSchema,
            string pkDatabase,
            int? pkTableId,
            string pkSchema,
            string pkTableName,
            string pkColumnName,
            bool boldedSchemaAndTable = false)
        {
            // Each side passes the other side's database id, so the database prefix appears only
            // across databases. contextDatabaseShowSchema goes in as the other side's schema flag;
            // with the true from the public GetJoin, names take the schema form. Example: FK
            // database 1 "Sales", "dbo", "Orders" and PK database 2 "Crm", "dbo", "Customers" give
            // "Sales.dbo.Orders" and "Crm.dbo.Customers".
            var pkTableNameDotted = ObjectNames.GetTableObjectName(relationTable, pkDatabaseId, pkDatabase, pkShowSchema, pkTableId.GetValueOrDefault(), pkSchema, pkTableName, fkDatabaseId, contextDatabaseShowSchema, true);
            var fkTableNameDotted = ObjectNames.GetTableObjectName(relationTable, fkDatabaseId, fkDatabase, fkShowSchema, fkTableId.GetValueOrDefault(), fkSchema, fkTableName, pkDatabaseId, contextDatabaseShowSchema, true);
            string selectTableNameDotted;
            string selectColumnName;
            string joinTableNameDotted;
            string joinColumnName;
            // true puts the FK table and column on the left of "=", false swaps the two sides.
            if (getPkRelations)
            {
                selectTableNameDotted = fkTableNameDotted;
                selectColumnName = fkColumnName;
                joinTableNameDotted = pkTableNameDotted;
                joinColumnName = pkColumnName;
            }
            else
            {
                selectTableNameDotted = pkTableNameDotted;
                selectColumnName = pkColumnName;
                joinTableNameDotted = fkTableNameDotted;
                joinColumnName = fkColumnName;
            }
            // Bold, when requested, wraps the left table name and its trailing dot but not the
            // column.
            var selectTableNameWithFlippedBoldTags = boldedSchemaAndTable ? "<b>" + selectTableNameDotted + ".</b>" : selectTableNameDotted + '.';
            // Example: "Sales.dbo.Orders.CustomerId = Crm.dbo.Customers.Id"; the column parts may
            // already carry color tags or HTML spans.
            return $"{selectTableNameWithFlippedBoldTags}{selectColumnName} = {joinTableNameDotted}.{joinColumnName}";
        }
    }
}
