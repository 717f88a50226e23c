/*
 * Models a PolyBase external data source parsed from its location URI, grouping the external
 * tables that read from it into DataSource entries keyed by database name. The constructor takes
 * the scheme, host and port from the location and flags the listed storage schemes as Azure
 * storage. AddDataSource relies on that flag to decide how each table location becomes a database,
 * schema and table name. IsSqlType and GetHostForLineageSearch give views of the same parsed
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Brivitro.Model.Data.SqlServerPolybase
{
    public class Server
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public string Host { get; set; }
        public string LocationUrl { get; set; }
        public int Port { get; set; }
        public bool IsAzureStorage { get; set; }
        public string ConnectionOptions { get; set; }
        public List<DataSource> DataSources { get; }

        public Server(int id, string name, string location, string connectionOptions)
        {
            Id = id;
            ConnectionOptions = connectionOptions;
            Name = name;
            DataSources = new List<DataSource>();

            if (Uri.TryCreate(location, UriKind.Absolute, out Uri uri))
            {
                Type = uri.Scheme;
                Host = uri.Host;
                Port = uri.Port;
                LocationUrl = location.Replace(uri.Scheme + "://", string.Empty);
            }
            string[] startOfAzureStorageLocation = { "abs", "wasb", "wasbs", "adls", "abfs", "abfss", "https", "adl" };
            // A null Type is not in the list, so a location that does not parse is never treated
            // as Azure storage.
            if (startOfAzureStorageLocation.Contains(Type))
            {
                IsAzureStorage = true;
            }
        }

        public void AddDataSource(string externalTableSchemaName, string externalTableName, string location)
        {
            if (location == null)
                location = string.Empty;
            string databaseName = string.Empty;
            string tableSchema = string.Empty;
            string tableName = string.Empty;

            // Azure tables keep an empty database name, so they all share one DataSource, with the
            // full https path as the table name.
            if (IsAzureStorage)
            {
                location = GetAzureStorageLocation(location);
                tableName = location;
            }
            else
            {
                // Splits on dots not directly after '[' or before ']', so "[db].[dbo].[t]" gives
                // db, dbo and t once the brackets are trimmed. Split returns at least one part,
                // even for an empty location.
                string[] parts = Regex.Split(location, @"(?<!\[)\.(?!\])");
                switch (parts.Length)
                {
                    case 3:
                        // For three-part Oracle names, the middle part serves as both database and
                        // schema, and the first part is dropped.
                        if (Type == "oracle")
                        {
                            databaseName = parts[1].Trim('[', ']');
                            tableSchema = parts[1].Trim('[', ']');
                            tableName = parts[2].Trim('[', ']');
                        }
                        else
                        {
                            databaseName = parts[0].Trim('[', ']');
                            tableSchema = parts[1].Trim('[', ']');
                            tableName = parts[2].Trim('[', ']');
                        }
                        break;
                    case 2:
                        databaseName = parts[0].Trim('[', ']');
                        tableSchema = parts[0].Trim('[', ']');
                        tableName = parts[1].Trim('[', ']');
                        break;
                    case 1:
                        databaseName = parts[0].Trim('[', ']');
                        break;
                    // Names with more than three parts are skipped, and no table is added.
                    default:
                        return;
                }
            }
            // Looks up the data source by exact, case-sensitive name and creates it on first use.
            DataSource dataSource = DataSources.Where(x => x.DatabaseName == databaseName).FirstOrDefault();
            if (dataSource == null)
            {
                dataSource = new DataSource(this, databaseName);
                DataSources.Add(dataSource);
            }
            dataSource.AddTable(externalTableSchemaName, externalTableName, tableSchema, tableName);
        }

        public bool IsSqlType()
        {
            return Type switch { "sqlserver" or "oracle" => true, _ => false };
        }

        public string GetHostForLineageSearch()
        {
            if (IsAzureStorage)
            {
                // Keeps only the first host label, so "acct.store.net" gives "acct".
                if (Host != null)
                {
                    string[] names = Host.Split('.');
                    if (names.Length > 0)
                    {
                        return names.FirstOrDefault();
                    }
                }
            }
            return Host;
        }

        private string GetAzureStorageLocation(string location)
        {
            string serverLocation = "https://" + (LocationUrl ?? string.Empty);
            string tableName = location?.Split('*')?.FirstOrDefault()?.TrimStart('/');
            if (tableName == null)
                tableName = string.Empty;

            return serverLocation + (serverLocation.EndsWith("/") ? tableName : "/" + tableName);
        }
    }
}
