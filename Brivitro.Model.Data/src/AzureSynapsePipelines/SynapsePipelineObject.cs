/*
 * Plain holder for one object identified by name and path, with description, type and subtype.
 */
namespace Brivitro.Model.Data.AzureSynapsePipelines
{
    public class SynapsePipelineObject
    {
        public string Name { get; set; }
        public string Path { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Subtype { get; set; }
    }
}
