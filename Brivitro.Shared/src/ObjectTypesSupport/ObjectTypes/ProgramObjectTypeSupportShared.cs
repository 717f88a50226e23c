/*
 * Supplies fixed metadata for programs, which menus label Scripts/Programs. The type is built on
 * the procedure-like base with name, title, definition and description search, tree order 54 and
 * the programs catalog folder. TYPE_STRING is reused for following and feedback.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class ProgramObjectTypeSupportShared : ProcedureLikeObjectTypeSupportShared, IObjectTypeSupportShared,
    IFollowingSupportShared, IFeedbackSupportShared
{
    private const string TYPE_STRING = "PROGRAM";
    /// <summary>
    /// Only the menu label mentions scripts; the type, following and feedback strings all remain
    /// PROGRAM.
    /// </summary>
    private const string MENU_STRING = "Scripts/Programs";

    protected const int ORDER = 54;

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Program;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => TYPE_STRING;
    public override string MenuString => MENU_STRING;
    public override bool HasDescriptionSearch => true;
    public override bool HasName => true;
    public override bool HasTitle => true;
    public override bool HasDefinition => true;
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Program;
    public string FollowingStringType => TYPE_STRING;
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Program;
    public string FeedbackStringObjectType => TYPE_STRING;
    public override int? TreeOrderNumber => ORDER;
    public override string WebCatalogFolder => "programs";
}
