/*
 * Summary of a domain: its id, title and type, which the detailed view extends.
 */
namespace Brivitro.Public.Models.Public.v1.Features.Domains;

public class SimpleDomainResponse
{
    public int Id { get; init; }

    public string Title { get; init; }

    public string Type { get; init; }
}
