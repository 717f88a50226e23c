/*
 * Detailed view of a keyword term, adding a plain-text description and the database's display name
 * and id.
 */
namespace Brivitro.Repository.Services.Features.Keyword.DTOS;

public class KeywordTermDetailedDTO
{
    public KeywordTermDTO KeywordTermDTO { get; init; }
    public string DescriptionPlain { get; init; }
    public string DatabaseDisplayName { get; init; }
    public int DatabaseId { get; init; }
}
