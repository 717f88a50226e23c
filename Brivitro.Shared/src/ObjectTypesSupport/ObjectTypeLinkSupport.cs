/*
 * Builds Brivitro Portal link paths by joining a base URL with segments chosen from object type,
 * parent type, database class, ids and tab. The main GetObjectTypeLink overload tries its cases in
 * a fixed order: a repository object, then a repository, area or domain parent, then a linkable
 * container, then a lookup summary, and last the generic folder and catalog path. Per-type folder
 * names come from the shared ObjectTypesStrategy.ObjectTypes registry. Every branch ends in
 * CombineUris, which drops empty segments, so a missing piece shortens the link instead of leaving
 * a double slash.
 */
using System.Linq;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport;

public static class ObjectTypeLinkSupport
{
    public const string OPEN_IN_WEB_CAPTION = "Open in Brivitro Portal";
    private const string CATALOG_WEB_URL = "catalog";
    private const string GLOSSARY_WEB_URL = "glossary";
    private const string REPORT_CATALOG_WEB_URL = "report-catalog";
    private const string REFERENCE_DATA_WEB_URL = "reference-data";
    private const string DATA_DOMAINS = "data-domains";
    private const string BUSINESS_DOMAINS = "business-domains";
    private const string ASSETS = "assets";
    private const string AREA = "area";
    private const string DATABASES = "databases";
    private const string REPORTING = "reporting";
    private const string GLOSSARIES = "glossaries";
    private const string VALUES = "values";
    private const string ENTRIES = "entries";

    /// <summary>
    /// Yields "data-domains" or "business-domains", plus "/area" for area classes or an Area object
    /// type; for example DataArea gives "data-domains/area", and BusinessDomain with type Area
    /// gives "business-domains/area".
    /// </summary>
    private static string LinkableContainerPath(SharedObjectTypeEnum.ObjectType? objectType,
        SharedDatabaseClassEnum.DatabaseClass? containerClass)
    {
        var databaseClassPath = containerClass switch
        {
            SharedDatabaseClassEnum.DatabaseClass.DataDomain or SharedDatabaseClassEnum.DatabaseClass.DataArea =>
                DATA_DOMAINS,
            SharedDatabaseClassEnum.DatabaseClass.BusinessDomain or SharedDatabaseClassEnum.DatabaseClass.BusinessArea =>
                BUSINESS_DOMAINS,
            _ => null
        };

        var areaPath = containerClass == SharedDatabaseClassEnum.DatabaseClass.DataArea
            || containerClass == SharedDatabaseClassEnum.DatabaseClass.BusinessArea
            || objectType == SharedObjectTypeEnum.ObjectType.Area
            ? AREA
            : string.Empty;

        // Without a domain class the area segment is discarded as well and the result is null,
        // which CombineUris then skips.
        return string.IsNullOrEmpty(databaseClassPath)
            ? null
            : CombineUris(databaseClassPath, areaPath);
    }

    /// <summary>
    /// Picks the top-level portal section: database-like types follow the container class,
    /// report-like types go to the report catalog, Term and Domain to the glossary, and lookups to
    /// reference data. Any other type gives null, which makes the callers return an empty link.
    /// </summary>
    private static string ReturnFolderPath(SharedObjectTypeEnum.ObjectType? objectType,
        SharedDatabaseClassEnum.DatabaseClass? containerClass)
    {
        if (!objectType.HasValue)
        {
            return null;
        }

        // Cases are tried top to bottom, so a type that several predicates accept takes the first
        // matching branch.
        switch (objectType)
        {
            case SharedObjectTypeEnum.ObjectType.Database:
            case SharedObjectTypeEnum.ObjectType.Column:
            case SharedObjectTypeEnum.ObjectType.Folder_Database:
            case SharedObjectTypeEnum.ObjectType.Trigger:
            case SharedObjectTypeEnum.ObjectType.Parameter:
            case SharedObjectTypeEnum.ObjectType.Reporting:
                return ReturnFolderPathByDatabaseClass(containerClass);

            case SharedObjectTypeEnum.ObjectType t when SharedObjectTypeEnum.IsTableLikeObject(objectType):
                return ReturnFolderPathByDatabaseClass(containerClass);

            case SharedObjectTypeEnum.ObjectType t when SharedObjectTypeEnum.IsProcedureLikeObject(objectType):
                return ReturnFolderPathByDatabaseClass(containerClass);

            case SharedObjectTypeEnum.ObjectType t when SharedObjectTypeEnum.IsReportLikeObject(objectType):
                return REPORT_CATALOG_WEB_URL;

            case SharedObjectTypeEnum.ObjectType.Term:
            case SharedObjectTypeEnum.ObjectType.Domain:
                return GLOSSARY_WEB_URL;

            case SharedObjectTypeEnum.ObjectType.LookupValue:
            case SharedObjectTypeEnum.ObjectType.Lookup:
                return REFERENCE_DATA_WEB_URL;
        }

        return null;
    }

    /// <summary>
    /// Only Glossary and Reporting change the section; Database, null and every other class give
    /// "catalog".
    /// </summary>
    private static string ReturnFolderPathByDatabaseClass(SharedDatabaseClassEnum.DatabaseClass? databaseClass)
    {
        return databaseClass switch
        {
            SharedDatabaseClassEnum.DatabaseClass.Glossary => GLOSSARY_WEB_URL,
            SharedDatabaseClassEnum.DatabaseClass.Reporting => REPORT_CATALOG_WEB_URL,
            SharedDatabaseClassEnum.DatabaseClass.Database => CATALOG_WEB_URL,
            _ => CATALOG_WEB_URL
        };
    }

    /// <summary>
    /// For glossary folder links, the folder itself maps to "glossaries" and a Term maps to its
    /// folder name, lowercased with spaces turned into underscores ("Business Terms" gives
    /// "business_terms"). A null name or "entries" gives null, so no name segment is added. Every
    /// other case matches ReturnWebCatalogFolder.
    /// </summary>
    private static string ReturnObjectPath(
        SharedObjectTypeEnum.ObjectType? objectType,
        SharedDatabaseClassEnum.DatabaseClass? databaseClass,
        string folderName = null)
    {
        if (!objectType.HasValue)
        {
            return string.Empty;
        }

        if (databaseClass == SharedDatabaseClassEnum.DatabaseClass.Glossary)
        {
            if (objectType == SharedObjectTypeEnum.ObjectType.Folder_Database)
            {
                return GLOSSARIES;
            }

            if (objectType == SharedObjectTypeEnum.ObjectType.Term)
            {
                // The name is lowercased before it is compared, so "Entries" or "ENTRIES" also
                // suppress the segment.
                if (folderName?.ToLower() == ENTRIES)
                {
                    return null;
                }

                if (folderName?.ToLower() != ENTRIES)
                {
                    return folderName?.ToLower()?.Replace(' ', '_');
                }
            }
        }

        switch (objectType)
        {
            case SharedObjectTypeEnum.ObjectType.Database:
            case SharedObjectTypeEnum.ObjectType.Folder_Database:
            case SharedObjectTypeEnum.ObjectType.Reporting:
                return GetClassPath(databaseClass);
            default:
                // The dictionary indexer throws KeyNotFoundException when the current registry has
                // no entry for this type.
                return ObjectTypesStrategy.ObjectTypes[objectType.Value].WebCatalogFolder;
        }
    }

    /// <summary>
    /// Containers resolve to "databases" or "reporting" by class; any other type uses its
    /// registered WebCatalogFolder.
    /// </summary>
    private static string ReturnWebCatalogFolder(
        SharedObjectTypeEnum.ObjectType? objectType,
        SharedDatabaseClassEnum.DatabaseClass? databaseClass)
    {
        if (!objectType.HasValue)
        {
            return string.Empty;
        }

        switch (objectType)
        {
            case SharedObjectTypeEnum.ObjectType.Database:
            case SharedObjectTypeEnum.ObjectType.Folder_Database:
            case SharedObjectTypeEnum.ObjectType.Reporting:
                return GetClassPath(databaseClass);
            default:
                return ObjectTypesStrategy.ObjectTypes[objectType.Value].WebCatalogFolder;
        }
    }

    /// <summary>
    /// Only the Reporting class gives "reporting"; null and all other classes give "databases".
    /// </summary>
    public static string GetClassPath(SharedDatabaseClassEnum.DatabaseClass? databaseClass)
    {
        return (databaseClass == SharedDatabaseClassEnum.DatabaseClass.Reporting)
            ? REPORTING
            : DATABASES;
    }

    /// <summary>
    /// A null parameters object returns the base URL unchanged. Empty-URL checks come only in the
    /// final generic branch, so earlier branches can return a relative path when webCatalogUrl is
    /// empty.
    /// </summary>
    public static string GetObjectTypeLink(string webCatalogUrl, ObjectTypeLinkParameters parameters)
    {
        if (parameters == null)
        {
            return webCatalogUrl;
        }

        // A repository object links to its registered folder alone; ids, tab and class are
        // ignored.
        switch (parameters.ObjectType)
        {
            case SharedObjectTypeEnum.ObjectType.Repository:
                return CombineUris(webCatalogUrl,
                    ObjectTypesStrategy.ObjectTypes[SharedObjectTypeEnum.ObjectType.Repository].WebCatalogFolder);
        }

        switch (parameters.ParentObjectType)
        {
            case SharedObjectTypeEnum.ObjectType.Repository:
                // Joined with one slash whether or not the base URL ends in one; a null class adds
                // nothing.
                return CombineUris(webCatalogUrl, ReturnLinkToMainFolder(parameters));

            case SharedObjectTypeEnum.ObjectType.Area:
                // The Area branch passes the parent type, so "/area" is always added when the
                // class is a domain or area class. With class DataDomain, no ObjectId and
                // ContainerId 7, the result is "base/data-domains/area/7/assets". For other
                // classes the path is null and drops out, giving "base/7/assets".
                var areaPath = LinkableContainerPath(parameters.ParentObjectType, parameters.DatabaseClass);
                // This writes to the caller's parameters object, so the caller sees ChildTab set
                // to "assets" after the call.
                parameters.ChildTab = ASSETS;
                // A null, zero or negative ObjectId falls back to ContainerId; if both are
                // missing, the link ends at the path and the tab.
                if (parameters.ObjectId is > 0)
                {
                    return CombineUris(webCatalogUrl, areaPath, parameters.ObjectId?.ToString(), parameters.ChildTab);
                }

                return CombineUris(webCatalogUrl, areaPath, parameters.ContainerId?.ToString(), parameters.ChildTab);

            case SharedObjectTypeEnum.ObjectType.Domain:
                // Unlike the Area branch, this uses the object's own type, so "/area" appears only
                // for area classes.
                var domainPath = LinkableContainerPath(parameters.ObjectType, parameters.DatabaseClass);
                parameters.ChildTab = ASSETS;
                if (parameters.ObjectId is > 0)
                {
                    return CombineUris(webCatalogUrl, domainPath, parameters.ObjectId?.ToString(), parameters.ChildTab);
                }

                return CombineUris(webCatalogUrl, domainPath, parameters.ContainerId?.ToString(), parameters.ChildTab);
        }

        // Linkable containers keep whatever ChildTab the caller supplied.
        if (SharedObjectTypeEnum.IsLinkableContainer(parameters.ObjectType))
        {
            var linkableContainerPath = LinkableContainerPath(parameters.ObjectType, parameters.DatabaseClass);
            return CombineUris(webCatalogUrl, linkableContainerPath, parameters.ObjectId?.ToString(),
                parameters.ChildTab);
        }

        // Lookup summaries use the lookup section followed by the class path; with class Database,
        // ObjectId 12 and no tab, the result is "base/reference-data/databases/12".
        if (parameters.SummaryObjectsType == SharedObjectTypeEnum.ObjectType.Lookup)
        {
            var lookupPath = ReturnFolderPath(parameters.SummaryObjectsType, parameters.DatabaseClass);
            var lookupRefDataPath = GetClassPath(parameters.DatabaseClass);

            return CombineUris(webCatalogUrl, lookupPath, lookupRefDataPath, parameters.ObjectId?.ToString(),
                parameters.ChildTab);
        }

        var folderPath = ReturnFolderPath(parameters.ObjectType, parameters.DatabaseClass);
        var catalogPath = ReturnWebCatalogFolder(parameters.ObjectType, parameters.DatabaseClass);

        // A missing base URL, section or catalog folder gives an empty string rather than a
        // partial link.
        if (string.IsNullOrEmpty(webCatalogUrl) || string.IsNullOrEmpty(folderPath) ||
            string.IsNullOrEmpty(catalogPath))
        {
            return string.Empty;
        }

        // With ObjectType Database, class Database and ObjectId 5, the section is "catalog" and
        // the folder is "databases", giving "base/catalog/databases/5".
        var link = CombineUris(webCatalogUrl, folderPath, catalogPath, parameters.ObjectId?.ToString());
        if (parameters.ObjectType == SharedObjectTypeEnum.ObjectType.LookupValue)
        {
            link = CombineUris(link, VALUES);
        }

        // For Term summaries, any ObjectName other than "entries" ends the link with the
        // lowercased, underscored name, and ChildTab and the AI query are skipped. A null name
        // also takes this branch; it adds nothing and returns the bare link.
        if(parameters.SummaryObjectsType == SharedObjectTypeEnum.ObjectType.Term)
        {
            if(parameters?.ObjectName?.ToLower() != ENTRIES)
            {
                return CombineUris(link, parameters?.ObjectName?.ToLower()?.Replace(' ', '_'));
            }
        }

        link = CombineUris(link, parameters.ChildTab);
        if (parameters.ShowAiDescriptionModal)
        {
            // The query is appended after joining, so CombineUris never trims it, and it is added
            // without checking for an existing query string.
            link += "?ai_description_modal=true";
        }

        return link;
    }

    /// <summary>
    /// Builds a folder link. folderType must be a folder type, and folderName is mapped to the
    /// object type it lists. Under the Glossary class, a name that maps to no type is treated as
    /// Term. For a glossary "Business Terms" folder in database 3, the result is
    /// "base/glossary/glossaries/3/business_terms".
    /// </summary>
    public static string GetObjectTypeLink(string webCatalogUrl, string folderName,
        SharedObjectTypeEnum.ObjectType? folderType, int? databaseId,
        SharedDatabaseClassEnum.DatabaseClass? databaseClass = SharedDatabaseClassEnum.DatabaseClass.Database)
    {
        if (!SharedObjectTypeEnum.IsFolder(folderType))
        {
            return string.Empty;
        }

        var objectType = SharedObjectTypeEnum.FolderNameToType(folderName);
        if (!objectType.HasValue && databaseClass == SharedDatabaseClassEnum.DatabaseClass.Glossary)
        {
            objectType = SharedObjectTypeEnum.ObjectType.Term;
        }

        if (!objectType.HasValue)
        {
            return string.Empty;
        }

        var folderPath = ReturnFolderPath(objectType.Value, databaseClass);
        // The catalog segment comes from the folder's own type, while the trailing name segment
        // comes from the listed object type and the folder name.
        var catalogPath = ReturnObjectPath(folderType, databaseClass);
        var nameObjectPath = ReturnObjectPath(objectType.Value, databaseClass, folderName);

        if (string.IsNullOrEmpty(webCatalogUrl) || string.IsNullOrEmpty(folderPath) ||
            string.IsNullOrEmpty(catalogPath))
        {
            return string.Empty;
        }

        return CombineUris(webCatalogUrl, folderPath, catalogPath, databaseId?.ToString(), nameObjectPath);
    }

    public static string CombineUris(
        params string[] uris)
    {
        if (uris == null)
        {
            return string.Empty;
        }

        var combined = uris
            .Where(x => !string.IsNullOrEmpty(x))
            .Select(x => x.Trim('/'));

        return string.Join("/", combined);
    }

    /// <summary>
    /// Maps the class to its top-level section; classes outside these four give null.
    /// </summary>
    private static string ReturnLinkToMainFolder(ObjectTypeLinkParameters parameters)
    {
        return parameters.DatabaseClass switch
        {
            SharedDatabaseClassEnum.DatabaseClass.DataDomain => DATA_DOMAINS,
            SharedDatabaseClassEnum.DatabaseClass.BusinessDomain => BUSINESS_DOMAINS,
            SharedDatabaseClassEnum.DatabaseClass.Database => CATALOG_WEB_URL,
            SharedDatabaseClassEnum.DatabaseClass.Glossary => GLOSSARY_WEB_URL,
            _ => null
        };
    }
}
