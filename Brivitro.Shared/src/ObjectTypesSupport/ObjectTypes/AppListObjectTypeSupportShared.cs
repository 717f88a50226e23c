/*
 * Describes the application-list object type on top of the table-like base. "APP_LIST" serves as
 * the type, following and feedback string. The menu shows "Application Lists", the web folder is
 * "app-lists", definitions are enabled and the tree order is 250.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class AppListObjectTypeSupportShared : TableLikeObjectTypeSupportShared, 
    IObjectTypeSupportShared, 
    IFollowingSupportShared,
    IFeedbackSupportShared
{
    private const string TYPE_STRING = "APP_LIST";
    private const string MENU_STRING = "Application Lists";
    protected const int ORDER = 250;
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.AppList;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => TYPE_STRING;
    public override string MenuString => MENU_STRING;
    /// <summary>
    /// The only Has* flag overridden here. Every other flag comes from the table-like base or,
    /// beneath it, BaseObjectTypeSupportShared.
    /// </summary>
    public override bool HasDefinition => true;
    #region following
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.AppList;
    public string FollowingStringType => TYPE_STRING;
    #endregion following
    #region feedback
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.AppList;
    public string FeedbackStringObjectType => TYPE_STRING;
    #endregion feedback
    /// <summary>
    /// Returns the protected ORDER constant, 250, which subclasses can also reference.
    /// </summary>
    public override int? TreeOrderNumber => ORDER;
    public override string WebCatalogFolder => "app-lists";
}
