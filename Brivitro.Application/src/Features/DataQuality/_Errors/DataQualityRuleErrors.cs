/*
 * Holds the pairs of error code and message reported when data quality rule requests fail
 * validation or lookup.
 */
using Brivitro.Persistence.Common.Errors;

namespace Brivitro.Application.Features.DataQuality._Errors;

public class DataQualityRuleErrors
{
    /// <summary>
    /// Some codes are shared between errors. invalidLimit and invalidColumnsId both use
    /// INVALID_FAILED_ROWS_PROPERTY, and invalidName and ruleNameTooLong both use
    /// INVALID_RULE_NAME, so a client must read the message to tell them apart.
    /// </summary>
    private const string INVALID_FAILED_ROWS_PROPERTY = "INVALID_FAILED_ROWS_PROPERTY";
    private const string INVALID_DEFINITION = "INVALID_DEFINITION";
    private const string DUPLICATE_RULE = "DUPLICATE_RULE";
    private const string INVALID_NAME = "INVALID_RULE_NAME";
    private const string INVALID_LIBRARY = "INVALID_LIBRARY";
    private const string INVALID_DIMENSION = "INVALID_DIMENSION";

    /// <summary>
    /// notFound and invalidParameters take inline codes rather than the constants above.
    /// </summary>
    public static readonly ApplicationError notFound = new("NOT_FOUND", "Data quality rule not found.");

    public static readonly ApplicationError invalidDefinition = new(
        INVALID_DEFINITION,
        "Invalid definition."
    );

    public static readonly ApplicationError invalidName = new(
        INVALID_NAME,
        "Invalid rule name."
    );

    public static readonly ApplicationError ruleNameTooLong = new(
        INVALID_NAME,
        "Rule name too long."
    );

    public static readonly ApplicationError invalidLibrary = new(
        INVALID_LIBRARY,
        "Invalid rule library."
    );

    public static readonly ApplicationError invalidDimension = new(
        INVALID_DIMENSION,
        "Invalid rule dimension."
    );

    public static readonly ApplicationError invalidParameters = new(
        "INVALID_PARAMETERS",
        "Parameters don't match the rule definition."
    );

    /// <summary>
    /// AddFailedRowsValidation reports this error when the limit is not above zero.
    /// </summary>
    public static readonly ApplicationError invalidLimit = new(
        INVALID_FAILED_ROWS_PROPERTY,
        "FailedRowsLimit is required when SaveFailedRows is true."
    );

    public static readonly ApplicationError invalidColumnsId = new(
        INVALID_FAILED_ROWS_PROPERTY,
        "FailedRowsColumnsIds must contain at least one item when SaveFailedRows is true."
    );

    /// <summary>
    /// AddUniqueRuleValidation reports this error when the library and name pair is already taken.
    /// </summary>
    public static readonly ApplicationError duplicateRule = new(
        DUPLICATE_RULE,
        "Rule with this name already exists in the selected library"
    );
}
