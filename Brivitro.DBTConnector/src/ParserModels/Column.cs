using Newtonsoft.Json;

namespace Brivitro.DBTConnector.ParserModels
{
    /// <summary>
    /// Shared by manifest and catalog columns; Type and Data_type write one field, so the last set
    /// wins.
    /// </summary>
    public class Column
    {
        string dataType;

        public string Name { get; set; }
        public string Description { get; set; }
        public string Type { get => dataType; set => dataType = value; } //type in catalog.json
        public string Data_type { get => dataType; set => dataType = value; } //data_type in manifest.json
        public string Comment { get; set; } //comment in catalog.json
        /// <summary>
        /// -1 means no position given; Models.Column then falls back to the catalog index.
        /// </summary>
        public int Index { get; set; } = -1; //index of columns in data table
    }
}
