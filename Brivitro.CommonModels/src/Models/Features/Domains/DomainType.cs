namespace Brivitro.CommonModels.Models.Features.Domains;

/// <summary>
/// Kinds of domains, and the subtypes that share their stored type column. There are two kinds of domain:
/// business domains (with their subject areas) and data domains; the other names the callers use are aliases of
/// these two. Quality issues (of functions and procedures) and text/HTML domain tables are subtypes of their own.
/// Values are stored as upper-case codes: BUSINESS, DATA, QUALITY_ISSUE, TEXT, HTML.
/// </summary>
public static class DomainType
{
    public enum DomainTypeEnum
    {
        Business = 1,
        BusinessDomain = Business,
        SubjectArea = Business,

        Data = 2,
        DataDomain = Data,
        Datadomain = Data,
        Domain = Data,
        DataWarehouse = Data,
        Technical = Data,
        Enterprise = Data,

        QualityIssue = 3,
        Text = 4,
        Html = 5,
    }

    private static readonly IReadOnlyDictionary<DomainTypeEnum, string> codes = new Dictionary<DomainTypeEnum, string>
    {
        { DomainTypeEnum.Business, "BUSINESS" },
        { DomainTypeEnum.Data, "DATA" },
        { DomainTypeEnum.QualityIssue, "QUALITY_ISSUE" },
        { DomainTypeEnum.Text, "TEXT" },
        { DomainTypeEnum.Html, "HTML" },
    };

    /// <summary>
    /// Codes read back, with the names the portal's routes and menus also use.
    /// </summary>
    private static readonly IReadOnlyDictionary<string, DomainTypeEnum> types =
        new Dictionary<string, DomainTypeEnum>(StringComparer.OrdinalIgnoreCase)
        {
            { "BUSINESS", DomainTypeEnum.Business },
            { "BUSINESS_DOMAIN", DomainTypeEnum.Business },
            { "DATA", DomainTypeEnum.Data },
            { "DATA_DOMAIN", DomainTypeEnum.Data },
            { "QUALITY_ISSUE", DomainTypeEnum.QualityIssue },
            { "TEXT", DomainTypeEnum.Text },
            { "HTML", DomainTypeEnum.Html },
        };

    public static string TypeToString(DomainTypeEnum type)
        => codes.TryGetValue(type, out var code)
            ? code
            : throw new ArgumentOutOfRangeException(nameof(type), type, "Unknown domain type.");

    /// <summary>
    /// Case is ignored; an unknown or empty value throws ArgumentException.
    /// </summary>
    public static DomainTypeEnum StringToType(string type)
        => StringToTypeWithDefault(type) ?? throw new ArgumentException($"Unknown domain type \"{type}\".", nameof(type));

    /// <summary>
    /// Null for an unknown or empty value.
    /// </summary>
    public static DomainTypeEnum? StringToTypeWithDefault(string type)
        => type != null && types.TryGetValue(type.Trim(), out var result) ? result : null;

    /// <summary>
    /// Throws ArgumentException for a value that is no domain type; null (no type asked for) passes.
    /// </summary>
    public static void Validate(string type)
    {
        if (type != null)
            StringToType(type);
    }
}
