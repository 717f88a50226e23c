/*
 * Builds the SQL script object type on ProcedureLikeObjectTypeSupportShared. It switches on name,
 * title, description search and definition, marks the type as a core object, and fixes its
 * strings, enum members, tree order of 201 and catalog folder.
 */
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class SqlScriptObjectTypeSupportShared : ProcedureLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
{
    private const string TYPE_STRING = "SQL_SCRIPT";
    private const string MENU_STRING = "SQL Scripts";
    /// <summary>
    /// This is one more than the SQL query type's 200.
    /// </summary>
    protected const int ORDER = 201;

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.SqlScript;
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
            return TYPE_STRING;
        }
    }

    public override string MenuString
    {
        get
        {
            return MENU_STRING;
        }
    }

    /// <summary>
    /// This flag and the three after it are set to true here, overriding whatever the
    /// procedure-like base returns for them.
    /// </summary>
    public override bool HasDescriptionSearch
    {
        get
        {
            return true;
        }
    }

    public override bool HasName
    {
        get
        {
            return true;
        }
    }

    public override bool HasTitle
    {
        get
        {
            return true;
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
    /// Unlike the SQL query members, the following and feedback members here are spelled SqlScript
    /// with no underscore.
    /// </summary>
    public FollowingObjectType FollowingObjectType => FollowingObjectType.SqlScript;

    public string FollowingStringType => TYPE_STRING;

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.SqlScript;

    public string FeedbackStringObjectType => TYPE_STRING;

    public override int? TreeOrderNumber => ORDER;

    public override bool IsCoreObject
    {
        get
        {
            return true;
        }
    }

    public override string WebCatalogFolder => "sql-scripts";
}
