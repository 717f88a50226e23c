/*
 * Holds one module entry deserialised by Newtonsoft.Json, whose snake_case keys such as
 * "group_name" bind to the properties. The two JsonIgnore properties are recomputed on each read
 * and never serialised.
 */
using Brivitro.LicenseShared.Licenses.Enums;
using Newtonsoft.Json;

namespace Brivitro.LicenseShared.Licenses.Models
{
    public class ModuleDataResult
    {
        [JsonProperty("module")]
        public string Module { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("sort")]
        public int Sort { get; set; }

        [JsonProperty("group")]
        public string Group { get; set; }

        [JsonProperty("group_name")]
        public string GroupName { get; set; }

        [JsonProperty("group_sort")]
        public int GroupSort { get; set; }

        /// <summary>
        /// Nullable, so a missing or null "count" stays null rather than becoming 0.
        /// </summary>
        [JsonProperty("count")]
        public int? Count { get; set; }

        [JsonIgnore]
        public FunctionalityEnum.Functionality FunctionalityValue => FunctionalityEnum.GetValue(Module);

        /// <summary>
        /// Exact, case-sensitive comparison; a null Group gives false.
        /// </summary>
        [JsonIgnore]
        public bool IsConnectorItem => Group == "CONNECTOR";
    }
}
