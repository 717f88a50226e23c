/*
 * Flat view of a linked object: id, type, subtype, name, title, status and source, all init-only.
 */
namespace Brivitro.Public.Models.Public.v1.Features.LinkedObjects;

public class LinkedObjectResponse
{
    public int Id { get; init; }
    public string Type { get; init; }
    public string SubType { get; init; }
    public string Name { get; init; }
    public string Title { get; init; }
    public string Status { get; init; }
    public string Source { get; init; }
}
