/*
 * Describes a database object record. It holds an Id, a database id and a nullable
 * multiple-schemas flag, plus name, type, schema, external id, source, status, subtype, title,
 * description and definition strings, all settable.
 */
namespace Brivitro.Model.Data.Common.Interfaces
{
    public interface IBaseDataObject
    {
        int DatabaseId { get; set; }
        bool? DatabaseMultipleSchemas { get; set; }
        int Id { get; set; }
        string Name { get; set; }
        string ObjectType { get; set; }
        string Schema { get; set; }
        string ExternalId { get; set; }
        string Source { get; set; }
        string Status { get; set; }
        string Subtype { get; set; }
        string Title { get; set; }
        string Description { get; set; }
        string Definition { get; set; }
    }
}
