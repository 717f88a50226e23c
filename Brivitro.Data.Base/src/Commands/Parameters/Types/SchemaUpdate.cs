/*
 * Records one schema update: its id, type, time, the repository login, and the connection details
 * used for the database, all of which may be missing.
 */
using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types {
    public class SchemaUpdate {
        public int UpdateId { get; set; }
        public string Type { get; set; }
        public DateTime DateTime { get; set; }
        public string RepositoryLogin { get; set; }
        public int? DatabaseId { get; set; }
        public string ConnectionDatabaseType { get; set; }
        public string ConnectionHost { get; set; }
        public string ConnectionUser { get; set; }
        public int? ConnectionPort { get; set; }
        public string ConnectionServiceName { get; set; }
        public string ConnectionDatabaseName { get; set; }
        public string ConnectionDBMSVersion { get; set; }
    }
}
