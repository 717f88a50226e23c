/*
 * Describes an ERD table node with ids, database name, schema and label. It has a read-only
 * ShowSchema beside two nullable database schema-display settings.
 */
namespace Brivitro.Shared.Tools.ERD
{
    public interface INode
    {
        int TableId { get; set; }
        int DatabaseId { get; set; }
        bool ShowSchema { get; }
        bool? DatabaseShowSchemaOverride { get; set; }
        bool? DatabaseShowSchema { get; set; }
        string DatabaseName { get; set; }
        string Schema { get; set; }
        string Label { get; set; }
    }
}
