/*
 * Summary of a program: id, name, schema, title, object type and subtype, database id, optional
 * parent with its type and an optional update id.
 */
namespace Brivitro.Public.Models.Public.v1.Features.Programs.Responses;

public class SimpleProgramResponse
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
    /// Properties has no initializer, so it is null until assigned, and unlike the other members it
    /// has a public setter.
    /// </summary>
    public ProgramProperties Properties { get; set; }
}
