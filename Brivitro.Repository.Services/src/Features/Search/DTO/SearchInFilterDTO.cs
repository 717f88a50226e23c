/*
 * Pairs a label with the field key that a text search can be restricted to.
 */
namespace Brivitro.Repository.Services.Features.Search.DTO;

public class SearchInFilterDTO
{
    public string DisplayName { get; set; }
    public string Value { get; set; }

    public SearchInFilterDTO(string displayName, string field)
    {
        DisplayName = displayName;
        Value = field;
    }
}
