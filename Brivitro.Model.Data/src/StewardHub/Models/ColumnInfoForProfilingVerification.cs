/*
 * Carries what profiling verification needs about a column's database: its type and id, an
 * optional lookup id, and the custom connector flag, file path and id.
 */
namespace Brivitro.Model.Data.StewardHub.Models
{
    public class ColumnInfoForProfilingVerification
    {
        public string DatabaseType { get; set; }
        public int DatabaseId { get; set; }
        public int? LookupId { get; set; }
        public bool IsCustomConnector { get; set; }
        public string CustomConnectorFilePath { get; set; }
        public int? CustomConnectorId { get; set; }
    }
}
