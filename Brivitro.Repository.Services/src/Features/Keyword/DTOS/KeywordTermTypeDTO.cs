/*
 * Term type; initializers must set both members, though IconId may still be null.
 */
namespace Brivitro.Repository.Services.Features.Keyword.DTOS;

public class KeywordTermTypeDTO
{
    public required int? IconId { get; init; }
    public required string DisplayName { get; init; }
}
