/*
 * Summary view of a data set: id, name, schema and title, object type and subtype, owning database
 * id, an optional parent with its type, an optional update id, and nested properties.
 */
namespace Brivitro.Public.Models.Public.v1.Features.DataSets.Responses;

public class SimpleDataSetResponse
{
    public int Id { get; init; }

    public string Name { get; init; }

    public string Schema { get; init; }

    public string Title { get; init; }

    public string ObjectType { get; init; }

    public string SubType { get; init; }

    public int DatabaseId { get; init; }

    public int? ParentId { get; init; }

    public string ParentObjectType { get; init; }

    public int? UpdateId { get; init; }

    /// <summary>
    /// Properties has no initializer and is null unless set.
    /// </summary>
    public DataSetProperties Properties { get; init; }
}
