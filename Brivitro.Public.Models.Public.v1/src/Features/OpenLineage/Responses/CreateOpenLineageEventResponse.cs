/*
 * Carries the integer id of a created OpenLineage event.
 */
namespace Brivitro.Public.Models.Public.v1.Features.OpenLineage.Responses;

public class CreateOpenLineageEventResponse
{
    public int Id { get; init; }
}
