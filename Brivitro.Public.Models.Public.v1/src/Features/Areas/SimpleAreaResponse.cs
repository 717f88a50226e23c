/*
 * Identifies an area by Id with its domain, optional parent area and title.
 */
namespace Brivitro.Public.Models.Public.v1.Features.Areas;

public class SimpleAreaResponse
{
    public int Id { get; init; }
    public int? ParentAreaId { get; init; }
    public int DomainId { get; init; }
    public string Title { get; init; }
}
