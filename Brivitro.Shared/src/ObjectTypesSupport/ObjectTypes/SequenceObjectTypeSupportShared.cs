/*
 * Sets the sequence object type up as a table-like type with fixed type, menu, following and
 * feedback values, a tree order of 57 and the catalog folder "sequences".
 */
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class SequenceObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
{
    /// <summary>
    /// TypeString, FollowingStringType and FeedbackStringObjectType all share this one constant.
    /// </summary>
    private const string TYPE_STRING = "SEQUENCE";
    private const string MENU_STRING = "Sequences";
    protected const int ORDER = 57;

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.Sequence;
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
    /// This returns false, overriding whatever TableLikeObjectTypeSupportShared reports, so
    /// sequences count as having no definition.
    /// </summary>
    public override bool HasDefinition
    {
        get
        {
            return false;
        }
    }

    public FollowingObjectType FollowingObjectType => FollowingObjectType.Sequence;

    public string FollowingStringType => TYPE_STRING;

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Sequence;

    public string FeedbackStringObjectType => TYPE_STRING;

    public override int? TreeOrderNumber => ORDER;

    public override string WebCatalogFolder => "sequences";
}
