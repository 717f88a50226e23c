/*
 * Describes one PolyBase external data source as a Server plus a database name, together with the
 * external tables read through it. AddTable registers tables without duplicates, keyed on all four
 * schema and table names. GetConnectionDetailRows turns the server and database fields into
 * property/value rows of a type the caller picks, translating the server's location prefix into a
 * readable source kind. GetDatabaseForLineageSearch picks the name used to match this source in
 * lineage: the storage host for Azure storage servers, otherwise the database name.
 */
using Brivitro.Model.Data.LinkedSources;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Data.SqlServerPolybase
{
    public class DataSource
    {
        public Server Server { get; set; }
        /// <summary>
        /// Created empty in the constructor and get-only, so it is never null, though the list's
        /// contents can still be changed from outside.
        /// </summary>
        public List<Table> Tables { get; }

        public string DatabaseName { get; set; }

        public DataSource(Server server, string databaseName)
        {
            this.Server = server;
            this.DatabaseName = databaseName;

            this.Tables = new List<Table>();
        }

        public void AddTable(string externalTableSchema, string externalTableName, string tableSchema, string tableName)
        {
            // A table counts as already present only when all four names match exactly. String
            // equality is case-sensitive, so names that differ only in case add a second entry. A
            // repeat call does nothing.
            var table = this.Tables.Where(x => x.ExternalTableSchema == externalTableSchema
                && x.ExternalTableName == externalTableName
                && x.TableSchema == tableSchema
                && x.TableName == tableName).FirstOrDefault();
            if (table == null)
            {
                table = new Table(this, externalTableSchema, externalTableName, tableSchema, tableName);
                this.Tables.Add(table);
            }
        }


        /// <summary>
        /// Rows come out in a fixed order (prefix, source type, host, port, options, database),
        /// each only when its value is present. With a null Server only the database row can
        /// appear, and with nothing set the list is empty.
        /// </summary>
        public List<IConnectionDetailRow> GetConnectionDetailRows<T>()
            where T : class, IConnectionDetailRow, new()
        {
            var rows = new List<IConnectionDetailRow>();
            if (!string.IsNullOrEmpty(Server?.Type))
            {
                rows.Add(new T()
                {
                    Property = "Location Prefix",
                    Value = Server.Type
                });

                string externalDataSourceType = string.Empty;
                // Matching is exact and case-sensitive. An unlisted prefix keeps the empty string,
                // so the prefix row is still added but no type row is. For example, "abfss" yields
                // the rows "abfss" and "Azure Data Lake Storage Gen2".
                switch (Server.Type)
                {
                    case "abs":
                    case "wasb":
                    case "wasbs":
                        externalDataSourceType = "Azure Storage Account (V2)";
                        break;
                    case "abfs":
                    case "abfss":
                    case "adls":
                        externalDataSourceType = "Azure Data Lake Storage Gen2";
                        break;
                    case "adl":
                        externalDataSourceType = "Azure Data Lake Storage Gen 1";
                        break;
                    case "sqlserver":
                        externalDataSourceType = "SQL Server";
                        break;
                    case "oracle":
                        externalDataSourceType = "Oracle";
                        break;
                    case "teradata":
                        externalDataSourceType = "Teradata";
                        break;
                    case "mongodb":
                        externalDataSourceType = "MongoDB";
                        break;
                    case "s3":
                        externalDataSourceType = "S3 - compatible object storage";
                        break;
                    case "odbc":
                        externalDataSourceType = "Generic ODBC";
                        break;
                    case "https":
                        externalDataSourceType = "Bulk Operations";
                        break;
                }
                if (!string.IsNullOrEmpty(externalDataSourceType))
                {
                    rows.Add(new T()
                    {
                        Property = "External Data Source Type",
                        Value = externalDataSourceType
                    });
                }
            }
            if (!string.IsNullOrEmpty(Server?.Host))
            {
                rows.Add(new T()
                {
                    Property = "Host",
                    Value = Server.Host
                });
            }
            // With a null Server the lifted comparison is false, so no row is added; a port of
            // zero or less is skipped too.
            if (Server?.Port > 0)
            {
                rows.Add(new T()
                {
                    Property = "Port",
                    Value = Server.Port.ToString()
                });
            }
            if (!string.IsNullOrEmpty(Server?.ConnectionOptions))
            {
                rows.Add(new T()
                {
                    Property = "Connection Options",
                    Value = Server.ConnectionOptions
                });
            }
            if (!string.IsNullOrEmpty(DatabaseName))
            {
                rows.Add(new T()
                {
                    Property = "Database Name",
                    Value = DatabaseName
                });
            }
            return rows;
        }

        public string GetDatabaseForLineageSearch()
        {
            // Falls back to the database name when the server is null, is not Azure storage, or
            // has no host.
            if (Server?.IsAzureStorage == true)
            {
                if (Server?.Host != null)
                {
                    return Server.GetHostForLineageSearch();
                }
            }
            return DatabaseName;
        }
    }
}
