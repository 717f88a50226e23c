/*
 * The SQL query object type is a table-like core object that has a definition but no triggers. Its
 * type, menu and single-item names, its following and feedback enum members and its catalog folder
 * are fixed, and its tree order number is 200.
 */
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class SqlQueryObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
{
    /// <summary>
    /// Both the feedback and the following string properties return this constant, so they match
    /// TypeString.
    /// </summary>
    private const string SQL_QUERY_TYPE_STRING = "SQL_QUERY";
    private const string SQL_QUERY_MENU_STRING = "SQL Queries";
    private const string SQL_QUERY_SINGLE_STRING = "SQL Query";
    protected const int ORDER = 200;

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.SqlQuery;
        }
    }

    public override IObjectTypeSupportShared SharedObjectTypeSupport
    {
        get { return this; }
    }

    public override string TypeString
    {
        get
        {
            return SQL_QUERY_TYPE_STRING;
        }
    }

    public override string MenuString
    {
        get
        {
            return SQL_QUERY_MENU_STRING;
        }
    }

    public override string SingleString
    {
        get
        {
            return SQL_QUERY_SINGLE_STRING;
        }
    }

    /// <summary>
    /// This overrides the table-like setting with false, so SQL queries report no triggers even
    /// though they share the table-like base.
    /// </summary>
    public override bool HasTriggers
    {
        get
        {
            return false;
        }
    }

    public override bool HasDefinition
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Both enum members here are spelled Sql_Query with an underscore, while the ObjectType member
    /// is SqlQuery.
    /// </summary>
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Sql_Query;

    public string FeedbackStringObjectType => SQL_QUERY_TYPE_STRING;

    public FollowingObjectType FollowingObjectType => FollowingObjectType.Sql_Query;

    public string FollowingStringType => SQL_QUERY_TYPE_STRING;

    public override int? TreeOrderNumber => ORDER;

    public override bool IsCoreObject
    {
        get
        {
            return true;
        }
    }

    public override string WebCatalogFolder => "sql-queries";
}
