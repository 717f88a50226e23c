/*
 * Gives the report object type fixed values: its enum member, its type, menu and following
 * strings, its following and feedback enum members, a tree order number and a catalog folder. Any
 * behaviour not set here comes from ReportLikeObjectTypeSupportShared.
 */
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class ReportObjectTypeSupportShared : ReportLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
{
    /// <summary>
    /// One constant supplies TypeString, FollowingStringType and FeedbackStringObjectType, so
    /// editing it renames the type in all three places at once.
    /// </summary>
    private const string REPORT_TYPE_STRING = "REPORT";
    private const string REPORT_MENU_STRING = "Reports";
    /// <summary>
    /// This holds the same text as REPORT_TYPE_STRING but feeds only StringForFollowing, so editing
    /// one constant without the other makes the following strings differ.
    /// </summary>
    private const string REPORT_FOLLOWING_STRING = "REPORT";
    /// <summary>
    /// TreeOrderNumber reads this const when the class is compiled. A subclass that declares its
    /// own ORDER hides this one but still reports 401 unless it also overrides TreeOrderNumber.
    /// </summary>
    protected const int ORDER = 401;

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.Report;
        }
    }

    public override IObjectTypeSupportShared SharedObjectTypeSupport
    {
        // The instance acts as its own shared support object, so a caller asking for the shared
        // part gets this same instance back.
        get { return this; }
    }

    public override string TypeString
    {
        get
        {
            return REPORT_TYPE_STRING;
        }
    }

    public override string MenuString
    {
        get
        {
            return REPORT_MENU_STRING;
        }
    }

    public override string StringForFollowing
    {
        get
        {
            return REPORT_FOLLOWING_STRING;
        }
    }

    public FollowingObjectType FollowingObjectType => FollowingObjectType.Report;

    public string FollowingStringType => REPORT_TYPE_STRING;

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Report;

    public string FeedbackStringObjectType => REPORT_TYPE_STRING;

    public override int? TreeOrderNumber => ORDER;

    public override bool IsCoreObject
    {
        get
        {
            return true;
        }
    }

    public override string WebCatalogFolder
    {
        get
        {
            // The folder name comes from REPORT_TYPE_TABLE_NAME, which is not one of this class's
            // own constants.
            return REPORT_TYPE_TABLE_NAME;
        }
    }
}
