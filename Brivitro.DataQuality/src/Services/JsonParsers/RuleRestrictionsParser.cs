/*
 * Reads and writes a definition's restrictions; blank text or JSON null gives an empty list, and a
 * null list serializes to null.
 */
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.DataQuality.Services.JsonParsers;

public static class RuleRestrictionsParser
{
    public static IReadOnlyList<RuleRestriction> Deserialize(string json) => JsonParser.Deserialize<List<RuleRestriction>>(json) ?? new List<RuleRestriction>();

    public static string Serialize(IReadOnlyList<RuleRestriction> value) => JsonParser.Serialize(value);
}
