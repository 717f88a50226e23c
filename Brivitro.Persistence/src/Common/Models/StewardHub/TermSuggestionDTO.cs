/*
 * Holds a suggested TermName with its SuggestionId and Counter, fixed after initialization.
 */
namespace Brivitro.Persistence.Common.Models.StewardHub;

public class TermSuggestionDTO
{
    public int SuggestionId { get; init; }
    public string TermName { get; init; }
    public int Counter { get; init; }
}
