/*
 * The structure object type is a table-like core object with no schema and no triggers but with a
 * location. Its strings, following and feedback members, tree order of 10 and folder "structures"
 * are fixed.
 */
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class StructureObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
{
    /// <summary>
    /// TypeString, FollowingStringType and FeedbackStringObjectType all share this constant.
    /// </summary>
    private const string STRUCTURE_TYPE_STRING = "STRUCTURE";
    private const string STRUCTURE_MENU_STRING = "Structures";
    protected const int ORDER = 10;

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.Structure;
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
            return STRUCTURE_TYPE_STRING;
        }
    }

    public override string MenuString
    {
        get
        {
            return STRUCTURE_MENU_STRING;
        }
    }

    /// <summary>
    /// This flag and the two after it override the table-like base: schema and triggers are
    /// switched off and location is switched on.
    /// </summary>
    public override bool HasSchema
    {
        get
        {
            return false;
        }
    }

    public override bool HasTriggers
    {
        get
        {
            return false;
        }
    }

    public override bool HasLocation
    {
        get
        {
            return true;
        }
    }

    public FollowingObjectType FollowingObjectType => FollowingObjectType.Structure;

    public string FollowingStringType => STRUCTURE_TYPE_STRING;

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Structure;

    public string FeedbackStringObjectType => STRUCTURE_TYPE_STRING;

    public override int? TreeOrderNumber => ORDER;

    /// <summary>
    /// This returns true, as the report, SQL query, SQL script and table types also do.
    /// </summary>
    public override bool IsCoreObject
    {
        get
        {
            return true;
        }
    }

    public override string WebCatalogFolder => "structures";
}
