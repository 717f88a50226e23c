/*
 * Converts between three forms of a licence feature: the upper-case code used on the wire, the
 * Functionality member, and a label for display. Each form comes from its own switch statement,
 * and the three switches are kept in parallel by hand, so a new member must be added to the enum
 * and to all three methods. Parsing a code never throws and falls back to Unknown. Turning a
 * member back into a code or into a label throws for any member its switch lacks. The class holds
 * no state, so the methods can be called in any order.
 */
namespace Brivitro.LicenseShared.Licenses.Enums
{
    using System;

    /// <summary>
    /// Maps licence module codes from the service reply to feature flags and back, plus the names
    /// shown to users.
    /// </summary>
    public static class FunctionalityEnum
    {
        /// <summary>
        /// Members take implicit integer values in declaration order, so Unknown is 0,
        /// BusinessGlossary is 1, and so on. Inserting a member in the middle renumbers every
        /// member after it, while the string codes stay unchanged.
        /// </summary>
        public enum Functionality
        {
            /// <summary>
            /// As the zero value, Unknown is also what default(Functionality) and an uninitialised
            /// field of this type hold, which matches what GetValue(string) returns for an
            /// unrecognised code.
            /// </summary>
            Unknown,
            BusinessGlossary,
            CustomFields,
            DataClassification,
            SchemaChangeTracking,
            DataProfiling,
            DataLineage,
            /// <summary>
            /// Parsed from FUNCTIONALITIES_ALL and shown as "All Functionalities"; nothing in these
            /// methods expands it into the other members, so any wider meaning is left to the
            /// caller.
            /// </summary>
            FunctionalitiesAll,
            // Modules of the web portal's licences.
            DataQuality,
            /// <summary>
            /// Separate from DataQuality: matching is whole-string, so DATA_QUALITY_LITE never
            /// yields DataQuality, and holding one flag says nothing here about the other.
            /// </summary>
            DataQualityLite,
            StewardHub,
            CustomDomains,
            BusinessDomains,
            /// <summary>
            /// ExternalApi, PublicApi and ApiAccess each have their own code (EXTERNAL_API,
            /// PUBLIC_API, API_ACCESS) and are not related by any method in this class.
            /// </summary>
            ExternalApi,
            PublicApi,
            ApiAccess,
            DataBrowser,
            DataCatalog,
            ReportCatalog,
            ReferenceData,
            DataSourceIntegrations,
            /// <summary>
            /// The three badge members map to three distinct codes; BADGES parses only to Badges,
            /// never to BadgesAssetsLinks or BadgesGovernance.
            /// </summary>
            Badges,
            BadgesAssetsLinks,
            BadgesGovernance,
            /// <summary>
            /// Spelled Catalogue here but Catalog in DataCatalog and ReportCatalog; the codes
            /// follow each spelling exactly, so CATALOG_BADGES_INTEGRITY_REPORT would parse as
            /// Unknown.
            /// </summary>
            CatalogueBadgesIntegrityReport,
            /// <summary>
            /// Workflows, WorkflowFunctionality and WorkflowsInstall are parsed from three separate
            /// codes, WORKFLOWS, WORKFLOW_FUNCTIONALITY and WORKFLOWS_INSTALL, which differ only in
            /// number and suffix.
            /// </summary>
            Workflows,
            WorkflowFunctionality,
            WorkflowsInstall,
            SystemSettings,
            FullPortalEdition,
            /// <summary>
            /// Its display name keeps the abbreviation upper case, "AI Auto Documentation", as the
            /// API members do with "API", so labels are not simply the member name split into
            /// words.
            /// </summary>
            AiAutoDocumentation,
            /// <summary>
            /// Not licence-gated: no module is needed (search groups that every licence may use).
            /// </summary>
            undefined,
        }

        /// <summary>
        /// Matching is exact and case sensitive; any unrecognised code, including null, becomes
        /// Unknown rather than throwing, so new server modules never break parsing.
        /// </summary>
        public static Functionality GetValue(string value)
        {
            // A switch on a string treats null as matching no case, so null falls to default. A
            // bare null argument also binds to this overload, because the other overload takes a
            // non-nullable enum.
            switch (value)
            {
                // For every mapped member the code is the member name in upper case with
                // underscores between words, for example BusinessGlossary to BUSINESS_GLOSSARY;
                // the mapping is still written out, so renaming a member does not change its code.
                case "BUSINESS_GLOSSARY":
                    return Functionality.BusinessGlossary;
                case "CUSTOM_FIELDS":
                    return Functionality.CustomFields;
                case "DATA_CLASSIFICATION":
                    return Functionality.DataClassification;
                case "SCHEMA_CHANGE_TRACKING":
                    return Functionality.SchemaChangeTracking;
                case "DATA_PROFILING":
                    return Functionality.DataProfiling;
                case "DATA_LINEAGE":
                    return Functionality.DataLineage;
                case "FUNCTIONALITIES_ALL":
                    return Functionality.FunctionalitiesAll;
                case "DATA_QUALITY":
                    return Functionality.DataQuality;
                case "DATA_QUALITY_LITE":
                    return Functionality.DataQualityLite;
                case "STEWARD_HUB":
                    return Functionality.StewardHub;
                case "CUSTOM_DOMAINS":
                    return Functionality.CustomDomains;
                case "BUSINESS_DOMAINS":
                    return Functionality.BusinessDomains;
                case "EXTERNAL_API":
                    return Functionality.ExternalApi;
                case "PUBLIC_API":
                    return Functionality.PublicApi;
                case "API_ACCESS":
                    return Functionality.ApiAccess;
                case "DATA_BROWSER":
                    return Functionality.DataBrowser;
                case "DATA_CATALOG":
                    return Functionality.DataCatalog;
                case "REPORT_CATALOG":
                    return Functionality.ReportCatalog;
                case "REFERENCE_DATA":
                    return Functionality.ReferenceData;
                case "DATA_SOURCE_INTEGRATIONS":
                    return Functionality.DataSourceIntegrations;
                case "BADGES":
                    return Functionality.Badges;
                case "BADGES_ASSETS_LINKS":
                    return Functionality.BadgesAssetsLinks;
                case "BADGES_GOVERNANCE":
                    return Functionality.BadgesGovernance;
                case "CATALOGUE_BADGES_INTEGRITY_REPORT":
                    return Functionality.CatalogueBadgesIntegrityReport;
                case "WORKFLOWS":
                    return Functionality.Workflows;
                case "WORKFLOW_FUNCTIONALITY":
                    return Functionality.WorkflowFunctionality;
                case "WORKFLOWS_INSTALL":
                    return Functionality.WorkflowsInstall;
                case "SYSTEM_SETTINGS":
                    return Functionality.SystemSettings;
                case "FULL_PORTAL_EDITION":
                    return Functionality.FullPortalEdition;
                case "AI_AUTO_DOCUMENTATION":
                    return Functionality.AiAutoDocumentation;
                // Trace: "data_lineage" differs only in case from DATA_LINEAGE, matches no case
                // and returns Unknown; passing that result to GetValue(Functionality) then throws,
                // so a parsed value must be checked for Unknown before it is turned back into a
                // code.
                default:
                    return Functionality.Unknown;
            }
        }
        /// <summary>
        /// Unknown has no wire code, so passing it throws; round-tripping is only lossless for the
        /// named features.
        /// </summary>
        public static string GetValue(Functionality functionality)
        {
            // For each member with a case here, GetValue(GetValue(member)) returns the same
            // member, and GetValue(GetValue(code)) returns the same code for each of the thirty
            // recognised codes.
            switch (functionality)
            {
                case Functionality.BusinessGlossary:
                    return "BUSINESS_GLOSSARY";
                case Functionality.CustomFields:
                    return "CUSTOM_FIELDS";
                case Functionality.DataClassification:
                    return "DATA_CLASSIFICATION";
                case Functionality.SchemaChangeTracking:
                    return "SCHEMA_CHANGE_TRACKING";
                case Functionality.DataProfiling:
                    return "DATA_PROFILING";
                case Functionality.DataLineage:
                    return "DATA_LINEAGE";
                case Functionality.FunctionalitiesAll:
                    return "FUNCTIONALITIES_ALL";
                case Functionality.DataQuality:
                    return "DATA_QUALITY";
                case Functionality.DataQualityLite:
                    return "DATA_QUALITY_LITE";
                case Functionality.StewardHub:
                    return "STEWARD_HUB";
                case Functionality.CustomDomains:
                    return "CUSTOM_DOMAINS";
                case Functionality.BusinessDomains:
                    return "BUSINESS_DOMAINS";
                case Functionality.ExternalApi:
                    return "EXTERNAL_API";
                case Functionality.PublicApi:
                    return "PUBLIC_API";
                case Functionality.ApiAccess:
                    return "API_ACCESS";
                case Functionality.DataBrowser:
                    return "DATA_BROWSER";
                case Functionality.DataCatalog:
                    return "DATA_CATALOG";
                case Functionality.ReportCatalog:
                    return "REPORT_CATALOG";
                case Functionality.ReferenceData:
                    return "REFERENCE_DATA";
                case Functionality.DataSourceIntegrations:
                    return "DATA_SOURCE_INTEGRATIONS";
                case Functionality.Badges:
                    return "BADGES";
                case Functionality.BadgesAssetsLinks:
                    return "BADGES_ASSETS_LINKS";
                case Functionality.BadgesGovernance:
                    return "BADGES_GOVERNANCE";
                case Functionality.CatalogueBadgesIntegrityReport:
                    return "CATALOGUE_BADGES_INTEGRITY_REPORT";
                case Functionality.Workflows:
                    return "WORKFLOWS";
                case Functionality.WorkflowFunctionality:
                    return "WORKFLOW_FUNCTIONALITY";
                case Functionality.WorkflowsInstall:
                    return "WORKFLOWS_INSTALL";
                case Functionality.SystemSettings:
                    return "SYSTEM_SETTINGS";
                case Functionality.FullPortalEdition:
                    return "FULL_PORTAL_EDITION";
                case Functionality.AiAutoDocumentation:
                    return "AI_AUTO_DOCUMENTATION";
                default:
                    // Reached for Unknown and for any integer cast to the enum outside its defined
                    // values.
                    throw new ArgumentException(string.Format("Provided type ({0}) is not supported.", functionality));
            }
        }
        /// <summary>
        /// Unlike the code mapping, Unknown has a display name here, so it can be shown without
        /// throwing.
        /// </summary>
        public static string GetDisplayName(Functionality functionality)
        {
            // Covers Unknown as well as the thirty named features, but not undefined, which is
            // declared in the enum yet absent from this switch and from both GetValue methods.
            switch (functionality)
            {
                // Lets a module whose code failed to parse still be listed with a label.
                case Functionality.Unknown:
                    return "Unknown";
                case Functionality.BusinessGlossary:
                    return "Business Glossary";
                case Functionality.CustomFields:
                    return "Custom Fields";
                case Functionality.DataClassification:
                    return "Data Classification";
                case Functionality.SchemaChangeTracking:
                    return "Schema Change Tracking";
                case Functionality.DataProfiling:
                    return "Data Profiling";
                case Functionality.DataLineage:
                    return "Data Lineage";
                // The label reverses the word order of the member name: FunctionalitiesAll is
                // shown as "All Functionalities".
                case Functionality.FunctionalitiesAll:
                    return "All Functionalities";
                case Functionality.DataQuality:
                    return "Data Quality";
                case Functionality.DataQualityLite:
                    return "Data Quality Lite";
                case Functionality.StewardHub:
                    return "Steward Hub";
                case Functionality.CustomDomains:
                    return "Custom Domains";
                case Functionality.BusinessDomains:
                    return "Business Domains";
                case Functionality.ExternalApi:
                    return "External API";
                case Functionality.PublicApi:
                    return "Public API";
                case Functionality.ApiAccess:
                    return "API Access";
                case Functionality.DataBrowser:
                    return "Data Browser";
                case Functionality.DataCatalog:
                    return "Data Catalog";
                case Functionality.ReportCatalog:
                    return "Report Catalog";
                case Functionality.ReferenceData:
                    return "Reference Data";
                case Functionality.DataSourceIntegrations:
                    return "Data Source Integrations";
                case Functionality.Badges:
                    return "Badges";
                case Functionality.BadgesAssetsLinks:
                    return "Badges Assets Links";
                case Functionality.BadgesGovernance:
                    return "Badges Governance";
                case Functionality.CatalogueBadgesIntegrityReport:
                    return "Catalogue Badges Integrity Report";
                case Functionality.Workflows:
                    return "Workflows";
                case Functionality.WorkflowFunctionality:
                    return "Workflow Functionality";
                case Functionality.WorkflowsInstall:
                    return "Workflows Install";
                case Functionality.SystemSettings:
                    return "System Settings";
                case Functionality.FullPortalEdition:
                    return "Full Portal Edition";
                case Functionality.AiAutoDocumentation:
                    return "AI Auto Documentation";
                // Reached for undefined and for any integer cast to the enum beyond its defined
                // values, so a caller that labels every enum value, for example each one from
                // Enum.GetValues, will throw on undefined.
                default:
                    throw new ArgumentException(string.Format("Provided type ({0}) is not supported.", functionality));
            }
        }
    }
}
