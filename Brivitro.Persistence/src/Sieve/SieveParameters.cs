namespace Brivitro.Persistence.Sieve;

/// <summary>
/// Contains constant parameter names used in Sieve queries.
/// </summary>
public static class SieveParameters
{
    /// <summary>
    /// Parameter name for object type filtering.
    /// </summary>
    public const string OBJECT_TYPE = "objectType";

    /// <summary>
    /// Parameter name for object name filtering.
    /// </summary>
    public const string OBJECT_NAME = "objectName";
    
    /// <summary>
    /// Parameter name for type filtering.
    /// </summary>
    public const string TYPE = "type";

    /// <summary>
    /// Parameter name for database ID filtering.
    /// </summary>
    public const string DATABASE_ID = "databaseId";

    /// <summary>
    /// Parameter name for table ID filtering.
    /// </summary>
    public const string TABLE_ID = "tableId";

    /// <summary>
    /// Parameter name for report ID filtering.
    /// </summary>
    public const string REPORT_ID = "reportId";

    /// <summary>
    /// Parameter name for lookup ID filtering.
    /// </summary>
    public const string LOOKUP_ID = "lookupId";

    /// <summary>
    /// Parameter name for procedure ID filtering.
    /// </summary>
    public const string PROCEDURE_ID = "procedureId";

    /// <summary>
    /// Parameter name for data source ID filtering.
    /// </summary>
    public const string DATASOURCE_ID = "dataSourceId";

    /// <summary>
    /// Parameter name for parent-object ID filtering.
    /// </summary>
    public const string PARENT_ID = "parentId";

    /// <summary>
    /// Parameter name for column ID filtering.
    /// </summary>
    public const string COLUMN_ID = "columnId";

    /// <summary>
    /// Parameter name for badge ID filtering.
    /// </summary>
    public const string BADGE_ID = "badgeId";

    /// <summary>
    /// Parameter name for object type group filtering.
    /// </summary>
    public const string OBJECT_TYPE_GROUP = "objectTypeGroup";
    
    /// <summary>
    /// Parameter name for status filtering.
    /// </summary>
    public const string STATUS = "status";
}
