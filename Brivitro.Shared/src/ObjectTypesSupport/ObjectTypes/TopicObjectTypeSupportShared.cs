/*
 * Sets the topic object type up as a table-like type with no definition, fixed type, menu,
 * following and feedback values, a tree order of 60 and the folder "topics".
 */
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class TopicObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
{
    /// <summary>
    /// TypeString, FollowingStringType and FeedbackStringObjectType all take their value from this
    /// constant.
    /// </summary>
    private const string TYPE_STRING = "TOPIC";
    private const string MENU_STRING = "Topics";
    /// <summary>
    /// Because ORDER is a const, a subclass that redeclares it does not change TreeOrderNumber
    /// unless it also overrides that property.
    /// </summary>
    protected const int ORDER = 60;

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.Topic;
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
    /// This returns false, overriding the table-like base, as the sequence and search index types
    /// also do.
    /// </summary>
    public override bool HasDefinition
    {
        get
        {
            return false;
        }
    }

    public FollowingObjectType FollowingObjectType => FollowingObjectType.Topic;

    public string FollowingStringType => TYPE_STRING;

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Topic;

    public string FeedbackStringObjectType => TYPE_STRING;

    public override int? TreeOrderNumber => ORDER;

    public override string WebCatalogFolder => "topics";
}
