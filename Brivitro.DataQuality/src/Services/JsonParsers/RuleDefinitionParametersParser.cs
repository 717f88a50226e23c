/*
 * Reads and writes the parameters a rule definition declares; blank text or JSON null gives an
 * empty list, while a null list serializes to null.
 */
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.DataQuality.Services.JsonParsers;

public static class RuleDefinitionParametersParser
{
    public static IReadOnlyList<RuleDefinitionParameter> Deserialize(string json) => JsonParser.Deserialize<List<RuleDefinitionParameter>>(json) ?? new List<RuleDefinitionParameter>();

    public static string Serialize(IReadOnlyList<RuleDefinitionParameter> value) => JsonParser.Serialize(value);
}
