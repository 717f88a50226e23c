/*
 * Describes relationships, stored in the tables_relations table and shown in menus as
 * Relationships. They can be followed and notified, but declare no feedback support, tree order or
 * catalog folder.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class RelationObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared,
    IFollowingSupportShared
{
    #region Constants

    private const string RELATION_TYPE_STRING = "RELATION";
    private const string RELATION_MENU_STRING = "Relationships";
    private const string RELATION_FOLLOWING_STRING = "RELATIONSHIP";

    private const string RELATION_TYPE_TABLE_NAME = "tables_relations";

    #endregion

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Relation;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => RELATION_TYPE_STRING;
    public override string MenuString => RELATION_MENU_STRING;
    public override string StringForFollowing => RELATION_FOLLOWING_STRING;
    public override string TableName => RELATION_TYPE_TABLE_NAME;

    /// <summary>
    /// Relations have their own Relation following type, while keys follow as Constraint.
    /// </summary>
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Relation;

    public string FollowingStringType => RELATION_TYPE_STRING;

    public override bool CanBeNotified => true;
}
