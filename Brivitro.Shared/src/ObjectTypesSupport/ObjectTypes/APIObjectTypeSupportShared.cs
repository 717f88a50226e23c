/*
 * Describes the API object type on top of the procedure-like base. "API" serves as the type,
 * following and feedback string, and the menu label is "APIs". The web folder is "apis", and name,
 * title, definition and description search are enabled. The type sorts at tree position 55.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class APIObjectTypeSupportShared : ProcedureLikeObjectTypeSupportShared, 
    IObjectTypeSupportShared, 
    IFollowingSupportShared,
    IFeedbackSupportShared
{
    private const string TYPE_STRING = "API";
    private const string MENU_STRING = "APIs";
    /// <summary>
    /// Protected, so subclasses can read it; TreeOrderNumber below exposes it.
    /// </summary>
    protected const int ORDER = 55;
    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.API;
    /// <summary>
    /// Returning itself lets SharedObjectTypeHandler cast this object to IFollowingSupportShared
    /// and IFeedbackSupportShared successfully.
    /// </summary>
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => TYPE_STRING;

    public override string MenuString => MENU_STRING;
    public override bool HasDescriptionSearch => true;
    public override bool HasName => true;
    public override bool HasTitle => true;
    public override bool HasDefinition => true;
    #region following
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.API;
    public string FollowingStringType => TYPE_STRING;
    #endregion following
    #region feedback
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.API;
    public string FeedbackStringObjectType => TYPE_STRING;
    #endregion feedback
    public override int? TreeOrderNumber => ORDER;
    public override string WebCatalogFolder => "apis";
}
