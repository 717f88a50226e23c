/*
 * Defines the dbt node kinds as an enum that Json.NET reads and writes as lowercase strings rather
 * than numbers, so Model appears in JSON as "model".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Runtime.Serialization;

namespace Brivitro.DBTConnector.Enums
{
    public static class NodeTypeEnum
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public enum NodeType
        {
            [EnumMember(Value = "model")]
            Model,
            [EnumMember(Value = "analysis")]
            Analysis,
            [EnumMember(Value = "test")]
            Test,
            [EnumMember(Value = "snapshot")]
            Snapshot,
            [EnumMember(Value = "operation")]
            Operation,
            [EnumMember(Value = "seed")]
            Seed,
            /// <summary>
            /// The JSON names do not always match the member names: "rpc" maps to RPCCall, "sql" to
            /// SqlOperation and "docs" to Documentation.
            /// </summary>
            [EnumMember(Value = "rpc")]
            RPCCall,
            [EnumMember(Value = "sql")]
            SqlOperation,
            [EnumMember(Value = "docs")]
            Documentation,
            [EnumMember(Value = "source")]
            Source,
            [EnumMember(Value = "macro")]
            Macro,
            [EnumMember(Value = "exposure")]
            Exposure,
            [EnumMember(Value = "metric")]
            Metric
        }
    }
}
