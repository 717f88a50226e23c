/*
 * Builds the two queries of one rule instance. Process quotes the table and column in the dialect
 * of the database and takes the definition text, or, for a LIKE rule with no text, builds a NOT
 * LIKE condition. It replaces each {name} through GetVariableValue and keeps the first error it
 * meets. BuildRuleInstanceQuery then wraps the filled text in a SELECT that returns the failing
 * rows. The lookup data provider is the only state, and it is read only when {lookup_values}
 * appears.
 */
using System.Text.RegularExpressions;
using Brivitro.DataQuality.Enums;
using Brivitro.DataQuality.Interfaces;
using Brivitro.DataQuality.Models;
using Brivitro.DataQuality.Models.InstanceQueryProcessors;
using Brivitro.DataSources.QueryBuilders;
using Brivitro.DataSources.QueryBuilders.Interfaces;

namespace Brivitro.DataQuality.Services.InstanceQueryProcessors;

/// <summary>
/// Fills the variables of a rule definition: {column}, {table} (schema-qualified), {schema}, {lookup_values}
/// (the approved values of the lookup linked to the column) and {name} for each rule parameter (Number as
/// written, Text as a literal, List as a list of literals). A CUSTOM_SQL definition is a query returning the
/// failing rows; any other definition is the condition a failing row meets (a LIKE rule without one fails the
/// values not like its pattern). The instance's filter narrows the rows; NULL fails when both the rule and the
/// instance say so.
/// </summary>
public class InstanceQueryProcessingDirector : IInstanceQueryProcessingDirector
{
    /// <summary>
    /// GetVariableValue lowercases names before comparing them, so {Lookup_Values} matches this
    /// case as well.
    /// </summary>
    private const string LookupValuesVariable = "lookup_values";

    /// <summary>
    /// A name starts with a letter or underscore and may then hold letters, digits, underscores or
    /// spaces, so "{min value}" matches but "{1x}" or "{a-b}" stays as literal text.
    /// </summary>
    private static readonly Regex variablePattern = new(@"\{([A-Za-z_][A-Za-z0-9_ ]*)\}", RegexOptions.Compiled);

    private readonly ILookupValuesVariableProcessorRepositoryDataProvider lookupValuesDataProvider;

    public InstanceQueryProcessingDirector(ILookupValuesVariableProcessorRepositoryDataProvider lookupValuesDataProvider)
    {
        this.lookupValuesDataProvider = lookupValuesDataProvider;
    }

    public DataQualityResult<InstanceQueryProcessedData> Process(InstanceQueryProcessingDirectorContext context)
    {
        var definition = context.DefinitionInfo;
        var objectInfo = context.ObjectInfo;
        // With no instance info, the empty object has no parameters, no filter and NullIsError
        // false, so only definitions without parameters succeed.
        var instance = context.ParametersInfo ?? new InstanceQueryProcessingInstanceInfo();
        var queryBuilder = QueryBuilderFactory.GetQueryBuilder(objectInfo.DatabaseType);

        // For example, on SQL Server schema "dbo" and table "Orders" give [dbo].[Orders]. Because
        // GetFieldName splits on dots, a dotted table name is quoted part by part.
        var table = string.IsNullOrEmpty(objectInfo.TableSchema)
            ? queryBuilder.GetFieldName(objectInfo.TableName)
            : $"{queryBuilder.GetFieldName(objectInfo.TableSchema)}.{queryBuilder.GetFieldName(objectInfo.TableName)}";
        // A null column marks a table-level check: {column} then fails, and no IS NULL test is
        // added.
        var column = string.IsNullOrEmpty(objectInfo.ColumnName) ? null : queryBuilder.GetFieldName(objectInfo.ColumnName);

        var definitionText = definition.RuleDefinition;
        if (string.IsNullOrWhiteSpace(definitionText) && definition.Type == RuleDefinitionHelpers.LikeType
            && !string.IsNullOrEmpty(definition.LikePattern))
        {
            // The pattern is quoted here, and the built text then goes through the same variable
            // replacement as any definition, which fills {column}.
            definitionText = "{column} NOT LIKE " + Literal(definition.LikePattern);
        }

        if (string.IsNullOrWhiteSpace(definitionText))
        {
            return DataQualityResult<InstanceQueryProcessedData>.Failure($"Rule {definition.RuleId} has no definition.");
        }

        string error = null;
        // Every match is replaced even after an error, but error keeps only the first message, so
        // a failure reports the earliest bad variable.
        var raw = variablePattern.Replace(definitionText, match =>
        {
            var value = GetVariableValue(match.Groups[1].Value, definition, instance, objectInfo, table, column, queryBuilder, out var variableError);
            error ??= variableError;
            // A null value keeps the original "{name}" text, which is how unknown names survive
            // unchanged.
            return value ?? match.Value;
        });
        if (error != null)
        {
            return DataQualityResult<InstanceQueryProcessedData>.Failure(error);
        }

        return DataQualityResult<InstanceQueryProcessedData>.Success(new InstanceQueryProcessedData
        {
            RawRuleInstanceQuery = raw,
            RuleInstanceQuery = BuildRuleInstanceQuery(raw, definition, instance, table, column)
        });
    }

    private static string BuildRuleInstanceQuery(
        string raw,
        InstanceQueryProcessingDefinitionInfo definition,
        InstanceQueryProcessingInstanceInfo instance,
        string table,
        string column)
    {
        var hasFilter = !string.IsNullOrWhiteSpace(instance.RuleFilter);
        // Type is compared with ==, so only exact "CUSTOM_SQL" takes this path. The query is
        // trimmed and loses every trailing ';' so it can be nested as a subquery.
        if (definition.Type == RuleDefinitionHelpers.CustomSqlType)
        {
            var query = raw.Trim().TrimEnd(';');
            return hasFilter ? $"SELECT *\r\nFROM ({query}) rule_rows\r\nWHERE {instance.RuleFilter}" : query;
        }

        // The parentheses keep an OR inside the definition from mixing with the added terms. For
        // example, raw "[A] < 0 OR [A] > 9" with a filter gives WHERE ([A] < 0 OR [A] > 9) AND
        // (filter).
        var condition = $"({raw})";
        // NULL fails only when there is a column and both the rule and the instance allow it,
        // giving ((cond) OR [A] IS NULL).
        if (column != null && instance.NullIsError && definition.NullCanBeError)
        {
            condition = $"({condition} OR {column} IS NULL)";
        }

        return $"SELECT *\r\nFROM {table}\r\nWHERE {condition}" + (hasFilter ? $"\r\n    AND ({instance.RuleFilter})" : string.Empty);
    }

    /// <summary>
    /// A returned value replaces the variable. Null with an error fails the whole query, and null
    /// without an error leaves the text as written. Built-in names are checked first, so a
    /// parameter named table, schema, column or lookup_values is never used.
    /// </summary>
    private string GetVariableValue(
        string name,
        InstanceQueryProcessingDefinitionInfo definition,
        InstanceQueryProcessingInstanceInfo instance,
        InstanceQueryProcessingObjectInfo objectInfo,
        string table,
        string column,
        IQueryBuilder queryBuilder,
        out string error)
    {
        error = null;
        switch (name.ToLowerInvariant())
        {
            case "table":
                return table;
            case "schema":
                // A table with no schema leaves {schema} unreplaced, and this is not an error.
                return string.IsNullOrEmpty(objectInfo.TableSchema) ? null : queryBuilder.GetFieldName(objectInfo.TableSchema);
            case "column":
                if (column == null)
                {
                    error = "The rule needs a column.";
                }
                return column;
            case LookupValuesVariable:
                return GetLookupValues(objectInfo, out error);
        }

        // The first declared parameter whose name matches, ignoring case, wins.
        var parameter = definition.Parameters?.FirstOrDefault(p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
        if (parameter == null)
        {
            // Not a variable of this rule: the text stays as written.
            return null;
        }

        // The instance's value is matched on the declared name, ignoring case. A declared
        // parameter that the instance leaves out stops the whole query.
        var value = instance.Parameters?.FirstOrDefault(p => string.Equals(p.Name, parameter.Name, StringComparison.OrdinalIgnoreCase))?.Value;
        if (value == null)
        {
            error = $"The parameter {parameter.Name} has no value.";
            return null;
        }

        switch (parameter.Type)
        {
            case RuleParameterType.Number:
                // long.TryParse accepts a sign and surrounding spaces, so " +42 " is written as
                // 42, while "4.5" or "1e3" fails.
                if (!long.TryParse(value, out var number))
                {
                    error = $"The parameter {parameter.Name} is not a whole number.";
                    return null;
                }
                return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            case RuleParameterType.List:
                // For example, "a, b,O'K" becomes 'a', 'b', 'O''K'. A value cannot hold a comma of
                // its own.
                return string.Join(", ", value.Split(',').Select(item => Literal(item.Trim())));
            default:
                // Text, and any other parameter type, becomes a single literal.
                return Literal(value);
        }
    }

    private string GetLookupValues(InstanceQueryProcessingObjectInfo objectInfo, out string error)
    {
        error = null;
        // Without a column id, no lookup is looked for, and this ends in the same error as a
        // column with no linked lookup.
        var lookupId = objectInfo.ColumnId.HasValue ? lookupValuesDataProvider.GetLinkedLookupId(objectInfo.ColumnId.Value) : null;
        if (lookupId == null)
        {
            error = "The column has no linked lookup.";
            return null;
        }

        var values = lookupValuesDataProvider.GetLookupApprovedValues(lookupId.Value);
        if (values == null || values.Count == 0)
        {
            error = "The linked lookup has no approved values.";
            return null;
        }

        // For example, the approved values A and O'K give 'A', 'O''K', ready for use inside IN (
        // ).
        return string.Join(", ", values.Select(Literal));
    }

    /// <summary>
    /// A single quote is doubled, so "it's" becomes 'it''s' and cannot end the literal early.
    /// </summary>
    private static string Literal(string value) => "'" + value.Replace("'", "''") + "'";
}
