/*
 * Maps the steward hub root nodes between enum values, upper-case codes and display names, and
 * reports which nodes are enabled. TypeToString and StringToType are inverses for the nine named
 * values, and GetDisplayName gives a label for each one. An undefined value falls back to
 * "UNKNOWN" or false. StringToType throws instead for any string it does not list.
 */
namespace Brivitro.Application.Features.Menus.Enums;

public static class StewardHubRootNodesEnum
{
    /// <summary>
    /// Values start at 1, so default(StewardHubRootNodes), which is 0, matches no member and
    /// reaches every switch's fallback branch.
    /// </summary>
    public enum StewardHubRootNodes
    {
        BusinessDomain = 1,
        DataDomain = 2,
        Glossary = 3,
        ReferenceData = 4,
        DataRoles = 5,
        DataModel = 6,
        DataClassification = 7,
        DataLineage = 8,
        DataProfiling = 9
    }

    /// <summary>
    /// An integer cast outside 1 to 9 reaches the fallback. For example, (StewardHubRootNodes)0
    /// gives "UNKNOWN", and StringToType cannot turn that back into a node and throws.
    /// </summary>
    public static string TypeToString(StewardHubRootNodes node) => node switch
    {
        StewardHubRootNodes.BusinessDomain => "BUSINESS_DOMAIN",
        StewardHubRootNodes.DataDomain => "DATA_DOMAIN",
        StewardHubRootNodes.DataRoles => "DATA_ROLES",
        StewardHubRootNodes.DataModel => "DATA_MODEL",
        StewardHubRootNodes.Glossary => "GLOSSARY",
        StewardHubRootNodes.ReferenceData => "REFERENCE_DATA",
        StewardHubRootNodes.DataClassification => "DATA_CLASSIFICATION",
        StewardHubRootNodes.DataLineage => "DATA_LINEAGE",
        StewardHubRootNodes.DataProfiling => "DATA_PROFILING",

        _ => "UNKNOWN"
    };
        
    public static string GetDisplayName(StewardHubRootNodes node) => node switch
    {
        StewardHubRootNodes.BusinessDomain => "Business Domains",
        StewardHubRootNodes.DataDomain => "Data Domains",
        StewardHubRootNodes.DataRoles => "Data Roles",
        StewardHubRootNodes.DataModel => "Data Model",
        StewardHubRootNodes.Glossary => "Glossary",
        StewardHubRootNodes.ReferenceData => "Reference Data",
        StewardHubRootNodes.DataClassification => "Data Classification",
        StewardHubRootNodes.DataLineage => "Data Lineage",
        StewardHubRootNodes.DataProfiling => "Data Profiling",

        _ => "UNKNOWN"
    };
        
    /// <summary>
    /// Matching is exact and case-sensitive. For example, "glossary" or "GLOSSARY " throws
    /// ArgumentException instead of mapping to Glossary.
    /// </summary>
    public static StewardHubRootNodes StringToType(string node) =>
        node switch
        {
            "BUSINESS_DOMAIN" => StewardHubRootNodes.BusinessDomain,
            "DATA_DOMAIN" => StewardHubRootNodes.DataDomain,
            "DATA_ROLES" => StewardHubRootNodes.DataRoles,
            "DATA_MODEL" => StewardHubRootNodes.DataModel,
            "GLOSSARY" => StewardHubRootNodes.Glossary,
            "REFERENCE_DATA" => StewardHubRootNodes.ReferenceData,
            "DATA_CLASSIFICATION" => StewardHubRootNodes.DataClassification,
            "DATA_LINEAGE" => StewardHubRootNodes.DataLineage,
            "DATA_PROFILING" => StewardHubRootNodes.DataProfiling,

            _ => throw new ArgumentException("Unknown steward hub node")
        };

    /// <summary>
    /// Six nodes are enabled. DataClassification, DataLineage and DataProfiling return false, as
    /// does any undefined value.
    /// </summary>
    public static bool IsEnabled(StewardHubRootNodes node) => node switch
    {
        StewardHubRootNodes.BusinessDomain => true,
        StewardHubRootNodes.DataDomain => true,
        StewardHubRootNodes.DataRoles => true,
        StewardHubRootNodes.DataModel => true,
        StewardHubRootNodes.Glossary => true,
        StewardHubRootNodes.ReferenceData => true,
        StewardHubRootNodes.DataClassification => false,
        StewardHubRootNodes.DataLineage => false,
        StewardHubRootNodes.DataProfiling => false,

        _ => false
    };
}
