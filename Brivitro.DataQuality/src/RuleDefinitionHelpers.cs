namespace Brivitro.DataQuality;

/// <summary>
/// The kinds of rule definition text: the definition of the failing rows and the count of the tested rows.
/// </summary>
public static class RuleDefinitionHelpers
{
    public const string CustomSqlType = "CUSTOM_SQL";
    public const string LikeType = "LIKE";
    public const string Definition = "DEFINITION";
    public const string TestedRowsCountDefinition = "TESTED_ROWS_COUNT_DEFINITION";

    /// <summary>
    /// No type means the rule's definition; otherwise one of the two kinds, in any letter case.
    /// </summary>
    public static bool IsValidDefinitionType(string definitionType)
        => string.IsNullOrEmpty(definitionType)
           || string.Equals(definitionType, Definition, StringComparison.OrdinalIgnoreCase)
           || string.Equals(definitionType, TestedRowsCountDefinition, StringComparison.OrdinalIgnoreCase);
}
