/*
 * Holds one endpoint of a task's data flow as host, database and table; it fills host and database
 * by parsing a connection string, and renders itself as a dotted name or as an IN/OUT direction
 * label. TaskFactory sets Table and ConnectionType after the lookup, so a Connection is complete
 * only once both steps have run.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.SSISConnector.DtsxParser
{
    public class Connection
    {
        #region Properties

        public string Host { get; set; }
        public string Database { get; set; }
        public string Table { get; set; }
        public ConnectionTypeEnum ConnectionType { get; set; }

        #endregion

        #region Override methods 

        /// <summary>
        /// Joins only the non-null parts with dots, so Host "srv", Database null and Table "Orders"
        /// give "srv.Orders"; an empty string still counts and produces an extra dot.
        /// </summary>
        public override string ToString()
        {
            List<string> parameters = new List<string>();
            if (this.Host != null)
            {
                parameters.Add(this.Host);
            }

            if (this.Database != null)
            {
                parameters.Add(this.Database);
            }

            if (this.Table != null)
            {
                parameters.Add(this.Table);
            }

            return string.Join(".", parameters);
        }

        #endregion

        #region Public methods 

        public void SetFromConnectionString(string connectionString)
        {
            DbConnectionStringBuilder dbConnectionStringBuilder = new DbConnectionStringBuilder();
            dbConnectionStringBuilder.ConnectionString = connectionString;

            dbConnectionStringBuilder.TryGetValue("Data Source", out object host);
            dbConnectionStringBuilder.TryGetValue("Initial Catalog", out object database);
            dbConnectionStringBuilder.TryGetValue("User ID", out object user);
            dbConnectionStringBuilder.TryGetValue("Database", out object db);

            // Data Source is required, plus at least one of Initial Catalog, Database or User ID;
            // any other combination throws.
            if (host == null || 
                ((database == null ) && (user == null) && (db == null )))
            {
                throw new NotSupportedException("Format of connection string is not supported");
            }

            this.Host = (string)host;
            // Initial Catalog wins over Database, which wins over User ID, so "Data
            // Source=srv;Database=db1;User ID=u" sets Host "srv" and Database "db1".
            this.Database = (string) (database ?? db ?? user);
        }

        public string GetDirectionString()
        {
            switch (this.ConnectionType)
            {
                case ConnectionTypeEnum.SOURCE:
                    return "IN";
                case ConnectionTypeEnum.DESTINATION:
                    return "OUT";
                default:
                    return null;
            }
        }

        #endregion
    }
}
