/*
 * Reads tables, views and columns from the schema collections of an ODBC connection and maps each
 * row into catalog objects. Drivers name catalog fields differently, so each field is looked up
 * through a list of alternative column names, tried in order. A field that is missing under every
 * name raises ColumnNotExistsException, unless the OrNull variant is used. A failure while
 * fetching a schema is turned into an empty table, so the counts become zero and the find methods
 * return empty lists instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Brivitro.Data.Odbc.DataCatalog.Exceptions;
using Brivitro.Data.Odbc.DataCatalog.Objects;
using System.Data;
using System.Data.Odbc;

namespace Brivitro.Data.Odbc.DataCatalog.Providers
{
    class BasicReader : IReader
    {
        public OdbcConnection Connection { get; protected set; }

        public BasicReader(OdbcConnection connection)
        {
            Connection = connection;
        }

        /// <summary>
        /// The attribute asks the runtime to pass corrupted-state exceptions from the driver to
        /// this catch as well. Any failure yields an empty DataTable with no rows.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected DataTable GetSchema(string name)
        {
            try
            {
                return Connection.GetSchema(name);
            }
            catch (Exception)
            {
                return new DataTable();
            }
        }
        /// <summary>
        /// Empty strings become null, so a DBNull cell, whose ToString is empty, also reads as
        /// null.
        /// </summary>
        protected string ToNullIfEmpty(string input)
        {
            if (string.IsNullOrEmpty(input)) return null;
            return input;
        }
        /// <summary>
        /// Returns null for null or non-numeric text: "10" gives 10, and "10.5" gives null.
        /// </summary>
        protected int? ToIntOrNull(string input)
        {
            int result;
            if (int.TryParse(input, out result)) return result;

            return null;
        }
        protected string GetColumn(DataRow row, string name)
        {
            return GetColumn(row, new[] { name });
        }
        /// <summary>
        /// Tries each name in turn and returns the value of the first one the row's table has.
        /// Indexing a row by an unknown column throws, and that exception is caught so the next
        /// name can be tried. A column that exists but holds an empty cell returns null at once;
        /// later names are not tried.
        /// </summary>
        protected string GetColumn(DataRow row, string[] names)
        {
            string value;

            foreach (string name in names)
            {
                try
                {
                    value = ToNullIfEmpty(row[name].ToString());

                    return value;
                }
                catch (Exception) { }
            }

            // This line is reached only when no name matched. The exception reports the
            // DataTable's name, such as Tables, as the schema.
            throw ColumnNotExistsException.Make(row.Table.TableName, names);
        }
        /// <summary>
        /// A missing column becomes null, so to the caller a missing column and an empty cell look
        /// the same.
        /// </summary>
        protected string GetColumnOrNull(DataRow row, string name)
        {
            try
            {
                return GetColumn(row, new[] { name });
            }
            catch (ColumnNotExistsException)
            {
                return null;
            }
        }
        protected string GetColumnOrNull(DataRow row, string[] names)
        {
            try
            {
                return GetColumn(row, names);
            }
            catch (ColumnNotExistsException)
            {
                return null;
            }
        }

        /// <summary>
        /// Counts the rows of the Tables collection; the count is also zero when fetching the
        /// schema failed.
        /// </summary>
        public int CountTables()
        {
            return GetSchema("Tables").Rows.Count;
        }
        /// <summary>
        /// REMARKS is the only field with no alternative name, so a driver without that column
        /// makes this call throw ColumnNotExistsException.
        /// </summary>
        public IEnumerable<Table> FindTables()
        {
            var tables = new List<Table>();

            foreach (DataRow row in GetSchema("Tables").Rows)
            {
                tables.Add(new Table()
                {
                    Name = GetColumn(row,new[] { "TABLE_NAME", "TABLENAME" } ),
                    Type = GetColumn(row,new[] { "TABLE_TYPE", "TABLETYPE", "TYPENAME" }),
                    Schema = GetColumn(row,new[] { "TABLE_SCHEM", "TABLESCHEM", "TABLE_OWNER", "OWNERNAME" }),
                    Catalog = GetColumn(row,new[] { "TABLE_CAT", "TABLECAT", "TABLE_QUALIFIER", "QUALIFIERNAME" }),
                    Description = GetColumn(row,"REMARKS"),
                });
            }

            return tables;
        }

        public int CountViews()
        {
            return GetSchema("Views").Rows.Count;
        }
        /// <summary>
        /// Uses the same field mapping as FindTables, over the Views collection, and produces View
        /// objects.
        /// </summary>
        public IEnumerable<View> FindViews()
        {
            var views = new List<View>();

            foreach (DataRow row in GetSchema("Views").Rows)
            {
                views.Add(new View()
                {
                    Name = GetColumn(row, new[] { "TABLE_NAME", "TABLENAME" }),
                    Type = GetColumn(row, new[] { "TABLE_TYPE", "TABLETYPE", "TYPENAME" }),
                    Schema = GetColumn(row, new[] { "TABLE_SCHEM", "TABLESCHEM", "TABLE_OWNER", "OWNERNAME" }),
                    Catalog = GetColumn(row, new[] { "TABLE_CAT", "TABLECAT", "TABLE_QUALIFIER", "QUALIFIERNAME" }),
                    Description = GetColumn(row, "REMARKS"),
                });
            }

            return views;
        }

        public int CountColumns()
        {
            return GetSchema("Columns").Rows.Count;
        }
        public IEnumerable<Column> FindColumns()
        {
            var columns = new List<Column>();

            foreach (DataRow row in GetSchema("Columns").Rows)
            {
                // The column counts as nullable if NULLABLE parses to 1 or if IS_NULLABLE reads
                // YES in any case. For example, NULLABLE "0" with IS_NULLABLE "yes" gives true.
                // NULLABLE itself is required, so a row without it throws.
                bool isNullable = ToIntOrNull(GetColumn(row, "NULLABLE")) == 1;
                if (GetColumnOrNull(row, "IS_NULLABLE") != null)
                    isNullable |= GetColumnOrNull(row, "IS_NULLABLE").ToUpper().Equals("YES");
                // TypeSize takes COLUMN_SIZE, or else PRECISION, parsed as an integer. The default
                // value and the ordinal position may be missing and then stay null. The owner
                // names, column name, type and REMARKS must exist.
                columns.Add(new Column()
                {
                    Object = new Brivitro.Data.Odbc.DataCatalog.Objects.Object()
                    {
                        Name = GetColumn(row, new[] { "TABLE_NAME", "TABLENAME"}),
                        Schema = GetColumn(row, new[] { "TABLE_SCHEM", "TABLESCHEM", "TABLE_OWNER", "OWNERNAME" }),
                        Catalog = GetColumn(row, new[] { "TABLE_CAT", "TABLECAT", "TABLE_QUALIFIER", "QUALIFIERNAME" }),
                    },

                    Name = GetColumn(row, new[] { "COLUMN_NAME", "COLUMNNAME"}),
                    Type = GetColumn(row, new[] { "TYPE_NAME", "TYPENAME" }),
                    TypeSize = ToIntOrNull(GetColumn(row, new[] { "COLUMN_SIZE", "PRECISION" }) ),
                    IsNullable = isNullable,
                    DefaultValue = GetColumnOrNull(row, new[] { "COLUMN_DEF", "DEFAULT" }),
                    OridinalPosition = ToIntOrNull(GetColumnOrNull(row, "ORDINAL_POSITION")),
                    Description = GetColumn(row, "REMARKS"),
                }) ;
            }

            return columns;
        }
    }
}
