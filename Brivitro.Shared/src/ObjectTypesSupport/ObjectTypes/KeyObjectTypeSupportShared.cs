/*
 * Describes unique keys, whose records live in the unique_constraints table. Users can be notified
 * about keys and follow them under the KEY string. No tree order, catalog folder or feedback
 * support is declared here.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class KeyObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared
{
    private const string KEY_MENU_STRING = "Keys";
    private const string KEY_TYPE_STRING = "KEY";
    private const string KEY_TYPE_TABLE_NAME = "unique_constraints";

    private const string KEY_STRING_FOR_FOLLOWING = "KEY";

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Key;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TableName => KEY_TYPE_TABLE_NAME;
    public override string TypeString => KEY_TYPE_STRING;
    public override string MenuString => KEY_MENU_STRING;
    public override string StringForFollowing => KEY_STRING_FOR_FOLLOWING;

    /// <summary>
    /// Keys are followed under the Constraint following type rather than one named after keys.
    /// </summary>
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Constraint;

    public string FollowingStringType => KEY_STRING_FOR_FOLLOWING;

    public override bool CanBeNotified => true;
}
