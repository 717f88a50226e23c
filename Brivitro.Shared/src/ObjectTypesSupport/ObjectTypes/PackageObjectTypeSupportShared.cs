/*
 * Supplies fixed metadata for packages on the procedure-like base. Name, title, definition and
 * description search are enabled, the tree order is 52 and the catalog folder is packages. Unlike
 * procedures and jobs, this class leaves IsParsable at the base value. TYPE_STRING is also
 * returned as the following and feedback string.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class PackageObjectTypeSupportShared : ProcedureLikeObjectTypeSupportShared, IObjectTypeSupportShared,
    IFollowingSupportShared, IFeedbackSupportShared
{
    private const string TYPE_STRING = "PACKAGE";
    private const string MENU_STRING = "Packages";

    /// <summary>
    /// Falls between procedures at 50 and programs at 54 among the procedure-like types.
    /// </summary>
    protected const int ORDER = 52;

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Package;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => TYPE_STRING;
    public override string MenuString => MENU_STRING;
    public override bool HasDescriptionSearch => true;
    public override bool HasName => true;
    public override bool HasTitle => true;
    public override bool HasDefinition => true;
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Package;
    public string FollowingStringType => TYPE_STRING;
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Package;
    public string FeedbackStringObjectType => TYPE_STRING;
    public override int? TreeOrderNumber => ORDER;
    public override string WebCatalogFolder => "packages";
}
