/*
 * Describes the module type, which menus show as Subject Areas and which following and feedback
 * identify as SUBJECT_AREA. Its records come from the database table modules, keyed by module_id.
 * It appears in the tree, supports title and description search, allows notifications and applies
 * only to the Database class.
 */
using System;
using System.Collections.Generic;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

/// <summary>
/// Marked obsolete, so each reference to this class raises a build warning with the attribute's
/// message, yet the class stays usable.
/// </summary>
[Obsolete("Migrated to domain's areas with AI")]
public class ModuleObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared,
    IFollowingSupportShared, IFeedbackSupportShared
{
    private const string MODULE_TYPE_STRING = "MODULE";
    private const string MODULE_MENU_STRING = "Subject Areas";
    /// <summary>
    /// This one string drives StringForFollowing, FollowingStringType and FeedbackStringObjectType,
    /// so following and feedback see it rather than MODULE_TYPE_STRING.
    /// </summary>
    private const string MODULE_FOLLOWING_STRING = "SUBJECT_AREA";

    private const string MODULE_TABLE_KEY_FIELD = "module_id";
    private const string MODULE_TYPE_TABLE_NAME = "modules";

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Module;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TableName => MODULE_TYPE_TABLE_NAME;
    public override string TypeString => MODULE_TYPE_STRING;
    public override string MenuString => MODULE_MENU_STRING;
    public override bool? IsFromDatabase => true;
    public override string KeyFieldName => MODULE_TABLE_KEY_FIELD;
    public override bool? IsVisibleInTree => true;
    public override string StringForFollowing => MODULE_FOLLOWING_STRING;
    public override bool HasDescriptionSearch => true;
    public override bool HasTitle => true;

    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Subject_Area;

    public string FollowingStringType => MODULE_FOLLOWING_STRING;

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Subject_Area;

    public string FeedbackStringObjectType => MODULE_FOLLOWING_STRING;

    public override List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses =>
    [
        SharedDatabaseClassEnum.DatabaseClass.Database
    ];

    public override bool CanBeNotified => true;
    public override string WebCatalogFolder => "subject-area";
}
