/*
 * Describes lookups, stored in the lookups table and keyed by lookup_id. They have a title, a
 * name, description search, linked terms, workflow and notifications, and they can be linked to
 * terms and domains. They are visible in the tree at order 510, count as a core object, belong to
 * the Lookup group and apply to the Database and Reporting classes. LOOKUP_TYPE_STRING serves as
 * the type string and also as the following and feedback strings.
 */
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class LookupObjectTypeSupportShared : BaseObjectTypeSupportShared, IObjectTypeSupportShared,
    IFollowingSupportShared, IFeedbackSupportShared
{
    #region Constants

    /// <summary>
    /// Public so other code can match the LOOKUP string without an instance; changing it also
    /// changes the following and feedback strings that reuse it.
    /// </summary>
    public const string LOOKUP_TYPE_STRING = "LOOKUP";
    private const string LOOKUP_MENU_STRING = "Lookups";

    private const string LOOKUP_TABLE_KEY_FIELD = "lookup_id";
    private const string LOOKUP_SHORT_STRING = "L";

    private const string LOOKUP_TYPE_TABLE_NAME = "lookups";

    protected const int ORDER = 510;

    #endregion

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Lookup;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    /// <summary>
    /// A new single-item list is built on every read, so callers cannot alter the group set by
    /// mutating the result.
    /// </summary>
    public override IList<SharedObjectTypeGroupEnum.ObjectTypeGroup> ObjectTypeGroups => [SharedObjectTypeGroupEnum.ObjectTypeGroup.Lookup];
    public override string TypeString => LOOKUP_TYPE_STRING;
    public override string MenuString => LOOKUP_MENU_STRING;
    public override string ShortString => LOOKUP_SHORT_STRING;
    public override string KeyFieldName => LOOKUP_TABLE_KEY_FIELD;
    public override string TableName => LOOKUP_TYPE_TABLE_NAME;
    public override bool? IsTermLinkable => true;
    public override bool? IsDomainLinkable => true;
    public override bool? IsVisibleInTree => true;
    public override bool HasTitle => true;
    public override bool HasDescriptionSearch => true;
    public override bool HasName => true;
    public override bool HasLinkedTerms => true;

    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Lookup;

    public string FollowingStringType => LOOKUP_TYPE_STRING;
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Lookup;
    public string FeedbackStringObjectType => LOOKUP_TYPE_STRING;

    public override List<SharedDatabaseClassEnum.DatabaseClass> DatabaseClasses =>
    [
        SharedDatabaseClassEnum.DatabaseClass.Database,
        SharedDatabaseClassEnum.DatabaseClass.Reporting
    ];

    public override bool CanBeNotified => true;
    public override int? TreeOrderNumber => ORDER;
    public override bool IsCoreObject => true;
    /// <summary>
    /// Reuses the table name as the catalog folder, so changing that constant moves the folder as
    /// well.
    /// </summary>
    public override string WebCatalogFolder => LOOKUP_TYPE_TABLE_NAME;
    public override bool HasWorkflow => true;

}
