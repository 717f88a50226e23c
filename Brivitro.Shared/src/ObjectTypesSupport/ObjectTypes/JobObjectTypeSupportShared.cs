/*
 * Supplies fixed metadata for the job object type on the procedure-like base. Jobs have a name,
 * title, definition and description search, are marked parsable, sit at tree order 58 and use the
 * jobs catalog folder. TYPE_STRING is also what following and feedback report, so changing it
 * renames the type in all three places.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class JobObjectTypeSupportShared : ProcedureLikeObjectTypeSupportShared, IObjectTypeSupportShared,
    IFollowingSupportShared, IFeedbackSupportShared
{
    private const string TYPE_STRING = "JOB";
    private const string MENU_STRING = "Tasks/Jobs";
    /// <summary>
    /// Singular display label returned by SingleString, the counterpart of the plural MENU_STRING.
    /// </summary>
    private const string JOB_SINGLE_STRING = "Task/Job";

    protected const int ORDER = 58;

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.Job;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => TYPE_STRING;
    public override string MenuString => MENU_STRING;
    public override string SingleString => JOB_SINGLE_STRING;
    public override bool HasDescriptionSearch => true;
    public override bool HasName => true;
    public override bool HasTitle => true;
    public override bool HasDefinition => true;
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.Job;
    public string FollowingStringType => TYPE_STRING;
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Job;
    public string FeedbackStringObjectType => TYPE_STRING;
    public override int? TreeOrderNumber => ORDER;
    public override string WebCatalogFolder => "jobs";
    /// <summary>
    /// Set to true here as it is for procedures, while packages and programs leave IsParsable at
    /// the base value.
    /// </summary>
    public override bool IsParsable => true;
}
