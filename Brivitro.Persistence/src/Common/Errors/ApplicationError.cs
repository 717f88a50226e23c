/*
 * Defines application errors as code-and-description records, with shared instances for common
 * cases and factory methods that build descriptions from their arguments. Codes are upper-case
 * string constants in ApplicationErrors, and Result treats an empty error sequence such as none as
 * success.
 */
using Brivitro.Persistence.Common.Models;
using Microsoft.Data.SqlClient;

namespace Brivitro.Persistence.Common.Errors;

public sealed record ApplicationError(string Code, string Description)
{
    /// <summary>
    /// An empty array, so a Result built with it reports IsSuccess.
    /// </summary>
    public static readonly IEnumerable<ApplicationError> none = Array.Empty<ApplicationError>();
    
    /// <summary>
    /// notFound and databaseTypeNotFound share the NOT_FOUND code and differ only in description;
    /// record value equality still tells them apart, but a check on Code alone does not.
    /// </summary>
    public static readonly ApplicationError notFound = new(ApplicationErrors.NOT_FOUND, "Object not found.");
    public static readonly ApplicationError databaseTypeNotFound = new(ApplicationErrors.NOT_FOUND, "Database type not found.");
    public static readonly ApplicationError cannotOpenDatabase = new(ApplicationErrors.CANNOT_OPEN_DATABASE, "Database cannot open.");
}

public static class ApplicationErrors
{
    public const string SQL_EXCEPTION_CODE = "SQL_EXCEPTION";
    public const string INVALID_ID_CODE = "INVALID_ID";
    public const string INVALID_TITLE = "INVALID_TITLE";
    public const string NOT_FOUND = "NOT_FOUND";
    public const string ALREADY_EXISTS = "ALREADY_EXISTS";
    public const string INVALID_OBJECT_TYPE = "INVALID_OBJECT_TYPE";
    public const string HAS_NOT_PERMISSIONS = "HAS_NOT_PERMISSIONS";
    public const string INVALID_CUSTOM_FIELD_NAME = "INVALID_CUSTOM_FIELD_NAME";
    public const string CUSTOM_FIELD_DEFINITION_NOT_MATCHED = "CUSTOM_FIELD_DEFINITION_NOT_MATCHED";
    public const string UNAUTHORIZED_EXCEPTION = "UNAUTHORIZED_EXCEPTION";
    public const string FORBIDDEN_EXCEPTION = "FORBIDDEN_EXCEPTION";
    public const string WINDOWS_AUTH_NAME_FORMAT_EXCEPTION = "WINDOWS_AUTH_NAME_FORMAT_EXCEPTION";
    public const string PRINCIPAL_SERVER_DOWN_EXCEPTION = "PRINCIPAL_SERVER_DOWN_EXCEPTION";
    public const string CONFLICT = "CONFLICT";
    public const string NOT_SUPPORTED = "NOT_SUPPORTED";
    public const string INVALID_JSON_FORMAT = "INVALID_JSON_FORMAT";
    public const string INVALID_PARAMETERS = "INVALID_PARAMETERS";
    public const string CANNOT_OPEN_DATABASE = "CANNOT_OPEN_DATABASE";
    public const string INTERNAL_SERVER_ERROR = "INTERNAL_SERVER_ERROR";

    /// <summary>
    /// The inner exception's message is appended with no separator. With no inner exception the
    /// null-conditional gives null, which concatenates as empty and leaves just the outer message.
    /// </summary>
    public static ApplicationError SqlException(SqlException exception)
    {
        return new ApplicationError(SQL_EXCEPTION_CODE, exception.Message + exception.InnerException?.Message);
    }

    /// <summary>
    /// Only builds the message around the given name; it does not test the name against the field1
    /// to field100 pattern it describes.
    /// </summary>
    public static ApplicationError InvalidCustomFieldName(string invalidFieldName)
    {
        return new ApplicationError(INVALID_CUSTOM_FIELD_NAME,
            "Provided name " + invalidFieldName +
            " is invalid. Allowed custom field names follow the pattern 'field' followed by a number ranging from 1 to 100. For example, field1, field99, field100.");
    }
    
    /// <summary>
    /// For example, fieldName field3 and fieldValue abc give "Provided field3 value abc does not
    /// match the custom field definition."
    /// </summary>
    public static ApplicationError CustomFieldDefinitionNotMatch(string fieldName, string fieldValue)
    {
        return new ApplicationError(CUSTOM_FIELD_DEFINITION_NOT_MATCHED, 
            $"Provided {fieldName} value {fieldValue} does not match the custom field definition.");
    }
}
