/*
 * Plain data holder with no logic for one object, described by name, external id, schema,
 * description, type, subtype and definition.
 */
namespace Brivitro.Model.Data.AzureDataFactory
{
    public class AdfOutputObject
    {
        public string Name { get; set; }
        public string ExternalId { get; set; }
        public string Schema { get; set; }
        public string Description { get; set; }
        public string Type { get; set; }
        public string Subtype { get; set; }
        public string Definition { get; set; }
    }
}
