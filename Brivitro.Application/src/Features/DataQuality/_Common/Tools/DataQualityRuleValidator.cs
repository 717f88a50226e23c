/*
 * Checks a raw string value against the type declared by a rule parameter.
 */
using Brivitro.DataQuality.Enums;
using Brivitro.DataQuality.Models.JsonParsers;

namespace Brivitro.Application.Features.DataQuality._Common.Tools;

public static class DataQualityRuleValidator
{
    /// <summary>
    /// Only Number parameters are checked, by parsing as long: "12" passes and "1.5" fails.
    /// Parameters of any other type accept every value.
    /// </summary>
    public static bool ValidateValue(RuleDefinitionParameter ruleParameter, string value)
    {
        if (ruleParameter.Type == RuleParameterType.Number && !long.TryParse(value, out _))
        {
            return false;
        }

        return true;
    }
}
