/*
 * Holds an optional keyword and its type text, both settable only at initialization.
 */
namespace Brivitro.Persistence.Features.Keywords;

internal class KeywordInfo
{
    public string? Keyword { get; init; }
    public string? Type { get; init; }
}
