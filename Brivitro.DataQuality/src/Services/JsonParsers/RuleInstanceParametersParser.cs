/*
 * Reads and writes an instance's parameter values; blank text or JSON null gives an empty list,
 * and a null list serializes to null.
 */
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.DataQuality.Services.JsonParsers;

public static class RuleInstanceParametersParser
{
    public static IReadOnlyList<RuleInstanceParameter> Deserialize(string json) => JsonParser.Deserialize<List<RuleInstanceParameter>>(json) ?? new List<RuleInstanceParameter>();

    public static string Serialize(IReadOnlyList<RuleInstanceParameter> value) => JsonParser.Serialize(value);
}
