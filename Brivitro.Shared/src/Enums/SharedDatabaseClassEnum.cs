/*
 * Maps each DatabaseClass value to a stored code string, display and menu labels, default names
 * for new containers, repository folder names and the shared object type it belongs to, and
 * answers yes/no capability questions about a class. Most mappers accept a nullable class and
 * return null when given null, while GetRepositoryFolderName returns "OTHER", MayContainObject
 * returns false and GetAreaClassFromDomainClass throws. StringToType and TypeToString are inverses
 * over all seven values. GetListOfClassesStoredInDatabasesTable builds its quoted list through
 * TypeToString, so the codes it emits always match the ones StringToType parses.
 */
using Brivitro.Shared.ObjectTypesSupport;
using System;
using System.Text;

namespace Brivitro.Shared.Enums
{
    public class SharedDatabaseClassEnum
    {
        /// <summary>
        /// Default names for new containers, returned only by GetDefaultContainerName; the business
        /// area default uses "Subject Area" to match its display label.
        /// </summary>
        private const string DEFAULT_NEW_DATABASE_NAME = "New database";
        private const string DEFAULT_NEW_REPORTING_NAME = "New reporting";
        private const string DEFAULT_NEW_BG_NAME = "New Glossary";

        private const string DEFAULT_NEW_BUSINESS_DOMAIN_NAME = "New Business Domain";
        private const string DEFAULT_NEW_DATA_DOMAIN_NAME = "New Data Domain";
        private const string DEFAULT_NEW_DATA_AREA_NAME = "New Data Area";
        private const string DEFAULT_NEW_BUSINESS_AREA_NAME = "New Subject Area";

        /// <summary>
        /// Shared by TypeToStringForMenu and GetRepositoryFolderName, so the menu label and
        /// repository folder name are the same text for glossaries and both domain classes.
        /// </summary>
        private const string BUSINESS_DOMAINS_FOLDER_NAME = "Business Domains";
        private const string DATA_DOMAINS_FOLDER_NAME = "Data Domains";
        private const string GLOSSARIES_FOLDER_NAME = "Glossaries";
        /// <summary>
        /// The only folder name with public access; GetRepositoryFolderName returns it for both
        /// Database and Reporting.
        /// </summary>
        public const string DATA_SOURCES_FOLDER_NAME = "Data Sources";

        /// <summary>
        /// Adding a value means extending every switch below, or the mappers will return null,
        /// throw or fall to their default branch for it.
        /// </summary>
        public enum DatabaseClass
        {
            Database,
            Glossary,
            Reporting,
            DataDomain,
            BusinessDomain,
            DataArea,
            BusinessArea
        }

        /// <summary>
        /// Pairs of classes collapse onto one object type: for example Reporting yields Database
        /// and BusinessArea yields Area. A null class yields null.
        /// </summary>
        public static SharedObjectTypeEnum.ObjectType? GetDatabaseClassObjectType(DatabaseClass? databaseClass)
        {
            if (databaseClass.HasValue)
            {
                switch (databaseClass.Value)
                {
                    case DatabaseClass.Database:
                    case DatabaseClass.Reporting:
                        return SharedObjectTypeEnum.ObjectType.Database;

                    case DatabaseClass.Glossary:
                        return SharedObjectTypeEnum.ObjectType.Glossary;

                    case DatabaseClass.DataDomain:
                    case DatabaseClass.BusinessDomain:
                        return SharedObjectTypeEnum.ObjectType.Domain;

                    case DatabaseClass.DataArea:
                    case DatabaseClass.BusinessArea:
                        return SharedObjectTypeEnum.ObjectType.Area;
                }
            }

            return null;
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "database" or a null string falls to the
        /// default branch. There it either throws ArgumentException or, when
        /// throwExceptionIfNotFound is false, returns null.
        /// </summary>
        public static DatabaseClass? StringToType(string databaseClass, bool throwExceptionIfNotFound = true)
        {
            switch (databaseClass)
            {
                case "DATABASE":
                    return DatabaseClass.Database;

                case "GLOSSARY":
                    return DatabaseClass.Glossary;

                case "REPORTING":
                    return DatabaseClass.Reporting;

                case "DATA_DOMAIN":
                    return DatabaseClass.DataDomain;

                case "BUSINESS_DOMAIN":
                    return DatabaseClass.BusinessDomain;

                case "DATA_AREA":
                    return DatabaseClass.DataArea;

                case "BUSINESS_AREA":
                    return DatabaseClass.BusinessArea;

                default:
                    if (throwExceptionIfNotFound)
                    {
                        throw new System.ArgumentException("Provided database class (" + databaseClass + ") is not supported.");
                    }
                    else
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Inverse of StringToType: TypeToString(StringToType("DATA_AREA")) gives back "DATA_AREA".
        /// Null input returns null.
        /// </summary>
        public static string TypeToString(DatabaseClass? databaseType)
        {
            if (databaseType.HasValue)
            {
                switch (databaseType.Value)
                {
                    case DatabaseClass.Database:
                        return "DATABASE";

                    case DatabaseClass.Glossary:
                        return "GLOSSARY";

                    case DatabaseClass.Reporting:
                        return "REPORTING";

                    case DatabaseClass.DataDomain:
                        return "DATA_DOMAIN";

                    case DatabaseClass.BusinessDomain:
                        return "BUSINESS_DOMAIN";

                    case DatabaseClass.DataArea:
                        return "DATA_AREA";

                    case DatabaseClass.BusinessArea:
                        return "BUSINESS_AREA";
                }
            }
            return null;
        }

        /// <summary>
        /// Human-readable singular labels; BusinessArea is shown as "Subject Area", not "Business
        /// Area".
        /// </summary>
        public static string TypeToStringForDisplay(DatabaseClass? databaseType)
        {
            if (databaseType.HasValue)
            {
                switch (databaseType.Value)
                {
                    case DatabaseClass.Database:
                        return "Database";

                    case DatabaseClass.Glossary:
                        return "Glossary";

                    case DatabaseClass.Reporting:
                        return "Reporting";

                    case DatabaseClass.DataDomain:
                        return "Data Domain";

                    case DatabaseClass.BusinessDomain:
                        return "Business Domain";

                    case DatabaseClass.DataArea:
                        return "Data Area";

                    case DatabaseClass.BusinessArea:
                        return "Subject Area";
                }
            }
            return null;
        }

        /// <summary>
        /// Plural labels for menus; three of them come from the folder-name constants so they stay
        /// in step with GetRepositoryFolderName.
        /// </summary>
        public static string TypeToStringForMenu(DatabaseClass? databaseType)
        {
            if (databaseType.HasValue)
            {
                switch (databaseType.Value)
                {
                    case DatabaseClass.Database:
                        return "Databases";

                    case DatabaseClass.Glossary:
                        return GLOSSARIES_FOLDER_NAME;

                    case DatabaseClass.Reporting:
                        return "Reporting";

                    case DatabaseClass.DataDomain:
                        return DATA_DOMAINS_FOLDER_NAME;

                    case DatabaseClass.BusinessDomain:
                        return BUSINESS_DOMAINS_FOLDER_NAME;

                    case DatabaseClass.DataArea:
                        return "Data Areas";

                    case DatabaseClass.BusinessArea:
                        return "Subject Areas";
                }
            }
            return null;
        }

        /// <summary>
        /// Glossary has no case here, so it returns null just as null input does. Domain and area
        /// classes share a code by their data or business side: DataDomain and DataArea both give
        /// "DATA".
        /// </summary>
        public static string GetManualTypeIdentificator(DatabaseClass? databaseType)
        {
            if (databaseType.HasValue)
            {
                switch (databaseType.Value)
                {
                    case DatabaseClass.Database:
                        return "MANUAL";

                    case DatabaseClass.Reporting:
                        return "MANUAL_REPORTING";

                    case DatabaseClass.DataDomain:
                    case DatabaseClass.DataArea:
                        return "DATA";

                    case DatabaseClass.BusinessDomain:
                    case DatabaseClass.BusinessArea:
                        return "BUSINESS";
                }
            }

            return null;
        }

        /// <summary>
        /// The object type's supported classes are looked up before the null check. The result is
        /// false when databaseType is null, when the supported list is null, or when the list lacks
        /// the class.
        /// </summary>
        public static bool MayContainObject(DatabaseClass? databaseType, SharedObjectTypeEnum.ObjectType objectType)
        {
            var supportedDatabaseClasses = ObjectTypeSupportHelper.GetSharedSupport(objectType).DatabaseClasses;
            if (databaseType != null)
            {
                return supportedDatabaseClasses?.Contains(databaseType.Value) ?? false;
            }
            return false;
        }

        /// <summary>
        /// A null class compares unequal to both values, so null gives false here and in the other
        /// checks below.
        /// </summary>
        public static bool MayContainAnyObject(DatabaseClass? databaseType)
        {
            return databaseType == DatabaseClass.Database
                || databaseType == DatabaseClass.Reporting;
        }

        /// <summary>
        /// Only the Database class qualifies; Reporting does not.
        /// </summary>
        public static bool MayContainDataProfiling(DatabaseClass? databaseType)
        {
            return databaseType == DatabaseClass.Database;
        }

        /// <summary>
        /// True for Database and Glossary only.
        /// </summary>
        public static bool MayImportAndCopyDescriptions(DatabaseClass? databaseType)
        {
            return databaseType == DatabaseClass.Database
                 || databaseType == DatabaseClass.Glossary;
        }

        /// <summary>
        /// Tests the same two classes as MayContainAnyObject.
        /// </summary>
        public static bool IsUsedForClassification(DatabaseClass? databaseType)
        {
            return databaseType == DatabaseClass.Database
                 || databaseType == DatabaseClass.Reporting;
        }


        /// <summary>
        /// True for either domain class; areas and null give false.
        /// </summary>
        public static bool IsDomainClass(DatabaseClass? databaseType)
        {
            return databaseType == DatabaseClass.BusinessDomain
                 || databaseType == DatabaseClass.DataDomain;
        }

        /// <summary>
        /// True for either area class; domains and null give false.
        /// </summary>
        public static bool IsAreaClass(DatabaseClass? databaseType)
        {
            return databaseType == DatabaseClass.BusinessArea
                || databaseType == DatabaseClass.DataArea;
        }

        /// <summary>
        /// Maps a domain to its area on the same side, e.g. BusinessDomain to BusinessArea. Any
        /// other value, including an area class or null, throws ArgumentException naming the
        /// parameter.
        /// </summary>
        public static DatabaseClass GetAreaClassFromDomainClass(DatabaseClass? databaseClass)
        {
            switch (databaseClass)
            {
                case DatabaseClass.DataDomain:
                    return DatabaseClass.DataArea;
                case DatabaseClass.BusinessDomain:
                    return DatabaseClass.BusinessArea;
                default:
                    throw new System.ArgumentException("Invalid database class", nameof(databaseClass));
            }
        }

        /// <summary>
        /// Takes a non-nullable class; the default branch catches values outside the seven named
        /// ones, such as a cast integer, and falls back to the database default name.
        /// </summary>
        public static string GetDefaultContainerName(DatabaseClass databaseClass)
        {
            switch (databaseClass)
            {
                case DatabaseClass.Database:
                    return DEFAULT_NEW_DATABASE_NAME;
                case DatabaseClass.Glossary:
                    return DEFAULT_NEW_BG_NAME;
                case DatabaseClass.Reporting:
                    return DEFAULT_NEW_REPORTING_NAME;
                case DatabaseClass.BusinessDomain:
                    return DEFAULT_NEW_BUSINESS_DOMAIN_NAME;
                case DatabaseClass.DataDomain:
                    return DEFAULT_NEW_DATA_DOMAIN_NAME;
                case DatabaseClass.DataArea:
                    return DEFAULT_NEW_DATA_AREA_NAME;
                case DatabaseClass.BusinessArea:
                    return DEFAULT_NEW_BUSINESS_AREA_NAME;
                default:
                    return DEFAULT_NEW_DATABASE_NAME;
            }
        }

        /// <summary>
        /// Database and Reporting share the data sources folder. Area classes have no folder of
        /// their own and, like null, get "OTHER".
        /// </summary>
        public static string GetRepositoryFolderName(DatabaseClass? databaseClass)
        {
            switch (databaseClass)
            {
                case DatabaseClass.Database:
                case DatabaseClass.Reporting:
                    return DATA_SOURCES_FOLDER_NAME;
                case DatabaseClass.Glossary:
                    return GLOSSARIES_FOLDER_NAME;
                case DatabaseClass.BusinessDomain:
                    return BUSINESS_DOMAINS_FOLDER_NAME;
                case DatabaseClass.DataDomain:
                    return DATA_DOMAINS_FOLDER_NAME;
                default:
                    return "OTHER";
            }
        }

        /// <summary>
        /// Builds a comma-separated list of single-quoted codes for the three classes named below.
        /// </summary>
        public static string GetListOfClassesStoredInDatabasesTable()
        {
            StringBuilder classes = new StringBuilder();
            // The order here fixes the order of the output.
            DatabaseClass[] classesArray = new DatabaseClass[3] { DatabaseClass.Glossary, DatabaseClass.Database, DatabaseClass.Reporting };
            foreach (var classEnum in classesArray)
            {
                // Only the first entry has no leading separator. Tracing the three values gives
                // "'GLOSSARY'", then "'GLOSSARY', 'DATABASE'", and finally "'GLOSSARY',
                // 'DATABASE', 'REPORTING'".
                classes.Append(classes.Length == 0
                    ? "'" + TypeToString(classEnum) + "'"
                    : ", '" + TypeToString(classEnum) + "'");
            }

            return classes.ToString();
        }
    }
}
