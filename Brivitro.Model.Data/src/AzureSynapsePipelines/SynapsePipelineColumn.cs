/*
 * Plain holder for one column: its table's schema and name, plus its own name, data type and type.
 */
namespace Brivitro.Model.Data.AzureSynapsePipelines
{
    public class SynapsePipelineColumn
    {
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string Name { get; set; }
        public string Datatype { get; set; }
        public string Type { get; set; }
    }
}
