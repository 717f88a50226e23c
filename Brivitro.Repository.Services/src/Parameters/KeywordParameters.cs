/*
 * Search input whose keyword is stored as given but lowercased on every read, with null staying
 * null.
 */
namespace Brivitro.Repository.Services.Parameters;

public class KeywordParameters
{
    private readonly string keyword;

    public string Keyword { get => keyword?.ToLower(); init => keyword = value; }
    public int? SourceId { get; init; }
}
