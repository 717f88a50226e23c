namespace Brivitro.Shared.Licenses.Enums
{
    using System;

    /// <summary>
    /// Maps licence module codes from the service reply to feature flags and back, plus the names
    /// shown to users.
    /// </summary>
    public static class FunctionalityEnum
    {
        public enum Functionality
        {
            Unknown,
            BusinessGlossary,
            CustomFields,
            DataClassification,
            SchemaChangeTracking,
            DataProfiling,
            DataLineage,
            FunctionalitiesAll,
        }

        /// <summary>
        /// Matching is exact and case sensitive; any unrecognised code, including null, becomes
        /// Unknown rather than throwing, so new server modules never break parsing.
        /// </summary>
        public static Functionality GetValue(string value)
        {
            switch (value)
            {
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
            switch (functionality)
            {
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
                case Functionality.FunctionalitiesAll:
                    return "All Functionalities";
                default:
                    throw new ArgumentException(string.Format("Provided type ({0}) is not supported.", functionality));
            }
        }
    }
}
