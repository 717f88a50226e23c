/*
 * Describes the area object type directly on BaseObjectTypeSupportShared, so any member not
 * overridden here keeps the base default. Areas are read from the database table "areas", keyed by
 * "area_id", and are shown in the tree. They belong to the business-domain and data-domain groups
 * and act as linkable containers. Following, feedback, notifications, workflow, title and
 * description search are enabled. TreeOrderNumber is not overridden, so it stays null.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class AreaObjectTypeSupportShared : BaseObjectTypeSupportShared, 
    IObjectTypeSupportShared, 
    IFollowingSupportShared,
    IFeedbackSupportShared
{
    private const string AREA_TYPE_STRING = "AREA";
    private const string AREA_MENU_STRING = "Areas";
    /// <summary>
    /// Holds the same text as AREA_TYPE_STRING but feeds only FollowingStringType and
    /// FeedbackStringObjectType. StringForFollowing uses AREA_TYPE_STRING, so changing this
    /// constant alone leaves that property unchanged.
    /// </summary>
    private const string AREA_FOLLOWING_STRING = "AREA";
    private const string AREA_TABLE_KEY_FIELD = "area_id";
    private const string AREA_TYPE_TABLE_NAME = "areas";
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Area;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;

    /// <summary>
    /// Builds a new list on every read, so a caller that modifies the returned list does not affect
    /// later reads.
    /// </summary>
    public override IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups =>
        new List<SharedObjectTypeGroupEnum.ObjectTypeGroup>
        {
            SharedObjectTypeGroupEnum.ObjectTypeGroup.BusinessDomain,
            SharedObjectTypeGroupEnum.ObjectTypeGroup.DataDomain
        };

    public override string TableName => AREA_TYPE_TABLE_NAME;
    public override string TypeString => AREA_TYPE_STRING;
    public override string MenuString => AREA_MENU_STRING;
    /// <summary>
    /// Nullable flag set to true explicitly; the base default is false, not null.
    /// </summary>
    public override bool? IsFromDatabase => true;
    public override string KeyFieldName => AREA_TABLE_KEY_FIELD;
    public override bool? IsVisibleInTree => true;
    public override string StringForFollowing => AREA_TYPE_STRING;
    public override bool HasDescriptionSearch => true;
    public override bool HasTitle => true;
    #region following
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Area;
    public string FollowingStringType => AREA_FOLLOWING_STRING;
    #endregion following
    #region feedback
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Area;
    public string FeedbackStringObjectType => AREA_FOLLOWING_STRING;
    #endregion feedback
    public override bool CanBeNotified => true;
    public override string WebCatalogFolder => "subject-area";
    /// <summary>
    /// Together with IsLinkableContainer, this overrides both base defaults of false.
    /// </summary>
    public override bool IsContainer => true;
    public override bool IsLinkableContainer => true;
    public override bool HasWorkflow => true;

}
