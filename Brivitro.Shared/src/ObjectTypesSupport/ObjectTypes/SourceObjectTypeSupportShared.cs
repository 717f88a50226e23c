/*
 * Sets the source object type up as a table-like type with fixed type, menu, following and
 * feedback values, a tree order of 320 and the folder "sources".
 */
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class SourceObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
{
    /// <summary>
    /// This feeds TypeString, FollowingStringType and FeedbackStringObjectType, so all three read
    /// "SOURCE".
    /// </summary>
    private const string TYPE_STRING = "SOURCE";
    private const string MENU_STRING = "Sources";
    protected const int ORDER = 320;

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.Source;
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
    /// This is set to true explicitly, while the sequence, search index and topic support classes
    /// set it to false.
    /// </summary>
    public override bool HasDefinition
    {
        get
        {
            return true;
        }
    }

    public FollowingObjectType FollowingObjectType => FollowingObjectType.Source;

    public string FollowingStringType => TYPE_STRING;

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Source;

    public string FeedbackStringObjectType => TYPE_STRING;

    public override int? TreeOrderNumber => ORDER;

    public override string WebCatalogFolder => "sources";
}
