/*
 * Holds shared string and integer constants used as type codes, column names, setting keys, list
 * modes and limits. Several constants share a value, so comparing against either name matches the
 * same text. Most values are upper-case words equal to the constant's name, but a few differ, so
 * code must use the constant and not rebuild the string from the name.
 */
namespace Brivitro.Application.Common.Tools;

public static class DictionaryValues
{
    public const string PRODUCT_NAME = "PORTAL";
    public const string DATABASE = "DATABASE";
    public const string GLOSSARY = "GLOSSARY";
    public const string TABLE = "TABLE";
    public const string VIEW = "VIEW";
    public const string PROCEDURE = "PROCEDURE";
    public const string FUNCTION = "FUNCTION";
    public const string COLUMN = "COLUMN";
    public const string TRIGGER = "TRIGGER";
    public const string TERM = "TERM";
    public const string POLICY = "POLICY";
    public const string CATEGORY = "CATEGORY";
    public const string RULE = "RULE";
    public const string ENTRY = "ENTRY";
    public const string KPI = "KPI";
    public const string GLOSSARY_ENTRY = "GLOSSARY_ENTRY";
    public const string CONSTRAINT = "CONSTRAINT";
    /// <summary>
    /// The value is "RELATION", not "RELATIONSHIP", unlike most constants here whose value matches
    /// their name.
    /// </summary>
    public const string RELATIONSHIP = "RELATION";
    public const string STRUCTURE = "STRUCTURE";
    public const string SQL_QUERY = "SQL_QUERY";
    public const string DATASET = "DATASET";
    public const string REPORT = "REPORT";
    public const string PARAMETER = "PARAMETER";
    public const string LOOKUP = "LOOKUP";
    public const string REPORTING = "REPORTING";
    public const string KEY = "KEY";
    public const string DOMAIN = "DOMAIN";
    /// <summary>
    /// The only value with a space and lower-case letters, so exact, case-sensitive comparisons
    /// must use it as written.
    /// </summary>
    public const string BI_PLATFORMS = "BI Platforms";
    public const string AREA = "AREA";
    public const string DBMS = "DBMS";
    public const string USER = "USER";
    public const string MANUAL = "MANUAL";
    /// <summary>
    /// ENTRY_ID_FIELD below is "term_id", which matches this table name rather than the ENTRY
    /// wording.
    /// </summary>
    public const string ENTRIES_TABLE_NAME = "glossary_terms";
    public const string TABLE_ID_FIELD = "table_id";
    public const string REPORT_ID_FIELD = "report_id";
    public const string DATABASE_ID_FIELD = "database_id";
    public const string PROCEDURE_ID_FIELD = "procedure_id";
    public const string TRIGGER_ID_FIELD = "trigger_id";
    public const string COLUMN_ID_FIELD = "column_id";
    public const string ENTRY_ID_FIELD = "term_id";
    public const string LOOKUP_ID_FIELD = "lookup_id";
    public const string DOMAIN_ID_FIELD = "domain_id";
    public const string RATING = "RATING";
    /// <summary>
    /// COMMENT_ACTION below has the same value "COMMENT", so a rating-type comment and a comment
    /// action cannot be told apart by string alone.
    /// </summary>
    public const string COMMENT = "COMMENT";
    public const string WARNING = "WARNING";
    public const string ALL = "ALL";
    public const string WORKFLOW_HISTORY = "WORKFLOW_HISTORY";
    public const string COMMENT_ACTION = "COMMENT";
    public const string OPEN_ACTION = "OPEN";
    public const string CLOSE_ACTION = "CLOSE";
    /// <summary>
    /// The four list modes are single-letter codes; a mode check must compare against these exact
    /// letters.
    /// </summary>
    public const string TOP_VALUES_LIST_MODE = "T";
    public const string ALL_VALUES_LIST_MODE = "A";
    public const string RANDOM_VALUES_LIST_MODE = "S";
    public const string LESSER_THAN_TOP_VALUES_LIST_MODE = "R";
    public const string STRING_PROFILING_TYPE = "STRING";
    public const string STRING_C_PROFILING_TYPE = "STRING_C";
    public const string INT_PROFILING_TYPE = "INT";
    public const string FLOAT_PROFILING_TYPE = "FLOAT";
    public const string REAL_PROFILING_TYPE = "REAL";
    public const string DATE_TIME_PROFILING_TYPE = "DATETIME";
    public const string TIME_PROFILING_TYPE = "TIME";
    public const string DATE_PROFILING_TYPE = "DATE";
    public const string BOOL_PROFILING_TYPE = "BOOL";
    public const string CONVERT_ACTION = "CONVERT";
    /// <summary>
    /// The integer limits here are lengths and counts, unlike the string codes around them.
    /// </summary>
    public const int MAX_TITLE_LENGTH = 80;
    public const int MAX_OPEN_LIST_VALUE_LENGTH = 100;
    public const int FIELD_TITLE_LENGTH = 250;
    public const string LOOKUP_DATABASE = "LOOKUP_DATABASE";
    public const string LOOKUP_REPORTING = "LOOKUP_REPORTING";
    /// <summary>
    /// Equals USER above, and TYPE_CUSTOM_FIELD_CLASS below equals DOMAIN, so these pairs compare
    /// equal.
    /// </summary>
    public const string PERMISSION_USER = "USER";
    public const string PERMISSION_GROUP = "GROUP";
    public const string EMAIL_MAILBOX = "EMAIL_MAILBOX";
    public const string EMAIL_PASSWORD = "EMAIL_PASSWORD";
    public const string EMAIL_SMTP_AUTH = "EMAIL_SMTP_AUTH";
    public const string EMAIL_SMTP_HOST = "EMAIL_SMTP_HOST";
    public const string EMAIL_SMTP_PORT = "EMAIL_SMTP_PORT";
    public const string EMAIL_SMTPSSL_ENABLE = "EMAIL_SMTP_SSL_ENABLE";
    public const string WEB_CATALOG_EDITOR = "WEB_CATALOG_EDITOR";
    public const string CLASSIFICATION_CUSTOM_FIELD_CLASS = "CLASSIFICATION";
    public const string TYPE_CUSTOM_FIELD_CLASS = "DOMAIN";
    /// <summary>
    /// Negative, so it stays distinct from any non-negative object id.
    /// </summary>
    public const int REPOSITORY_PERMISSION_OBJECT_ID = -1;
    public const int NOTIFICATION_EMAILS_LIMIT = 3;
}
