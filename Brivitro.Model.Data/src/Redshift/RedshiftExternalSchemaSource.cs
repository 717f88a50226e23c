using System.Data.Common;
using Newtonsoft.Json;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Redshift
{
    /// <summary>
    /// One external schema row; its options column holds JSON that is mapped onto
    /// RedshiftConnectionOptions.
    /// </summary>
    public class RedshiftExternalSchemaSource
    {
        public string DatabaseName { get; private set; }
        public RedshiftConnectionOptions? Options { get; private set; }
        public string SchemaName { get; private set; }
        public string ConnectionType { get; private set; }

        public RedshiftExternalSchemaSource(DbDataReader data)
        {
            DatabaseName = data.Field<string>("databasename");
            // Options stays null when the column is null, so callers must check it before use.
            if (data.Field<string>("esoptions") is not null)
            {
                Options = JsonConvert.DeserializeObject<RedshiftConnectionOptions>(data.Field<string>("esoptions"));
            }
            ConnectionType = data.Field<string>("connection_type");
            SchemaName = data.Field<string>("schemaname");
        }
    }

    /// <summary>
    /// The JSON keys are upper case, and the attributes map them to these properties; missing keys
    /// leave the property null.
    /// </summary>
    public class RedshiftConnectionOptions
    {
        [JsonProperty("URI")]
        public string? Uri { get; set; }

        [JsonProperty("PORT")]
        public string? Port { get; set; }

        [JsonProperty("SCHEMA")]
        public string? Schema { get; set; }

        [JsonProperty("HOST")]
        public string? Host { get; set; }
    }
}
