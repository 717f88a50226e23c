/*
 * Supplies fixed metadata for procedures on the procedure-like base. Procedures have a name,
 * title, definition and description search, are parsable, count as a core object and sit at tree
 * order 50. PROCEDURE_TYPE_STRING is also the following and feedback string.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class ProcedureObjectTypeSupportShared : ProcedureLikeObjectTypeSupportShared, IObjectTypeSupportShared,
    IFollowingSupportShared, IFeedbackSupportShared
{
    private const string PROCEDURE_TYPE_STRING = "PROCEDURE";
    private const string PROCEDURE_MENU_STRING = "Procedures";

    /// <summary>
    /// The lowest order among the procedure-like types here: packages use 52, programs 54 and jobs
    /// 58.
    /// </summary>
    protected const int ORDER = 50;

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Procedure;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => PROCEDURE_TYPE_STRING;
    public override string MenuString => PROCEDURE_MENU_STRING;
    public override bool HasDescriptionSearch => true;
    public override bool HasName => true;
    public override bool HasTitle => true;
    public override bool HasDefinition => true;
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Procedure;
    public string FollowingStringType => PROCEDURE_TYPE_STRING;
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Procedure;
    public string FeedbackStringObjectType => PROCEDURE_TYPE_STRING;
    public override int? TreeOrderNumber => ORDER;
    public override bool IsCoreObject => true;

    /// <summary>
    /// PROCEDURE_TYPE_TABLE_NAME is not declared in this class, so it resolves to an inherited
    /// constant, and changing it there changes this folder too.
    /// </summary>
    public override string WebCatalogFolder => PROCEDURE_TYPE_TABLE_NAME;
    public override bool IsParsable => true;
}
