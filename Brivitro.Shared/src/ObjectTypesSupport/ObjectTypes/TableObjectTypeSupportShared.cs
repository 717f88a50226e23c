/*
 * The table object type is a table-like core object with a definition, a location and data
 * quality. It has fixed type and menu strings, following and feedback members, a tree order of 2
 * and a catalog folder.
 */
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class TableObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
{
    private const string TABLE_TYPE_STRING = "TABLE";
    private const string TABLE_MENU_STRING = "Tables";
    /// <summary>
    /// 2 is the lowest TreeOrderNumber among these support classes; the values run up to 401 for
    /// reports.
    /// </summary>
    protected const int ORDER = 2;

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.Table;
        }
    }

    public override IObjectTypeSupportShared SharedObjectTypeSupport
    {
        get { return this; }
    }

    public override string TypeString
    {
        get
        {
            return TABLE_TYPE_STRING;
        }
    }

    public override string MenuString
    {
        get
        {
            return TABLE_MENU_STRING;
        }
    }

    public override bool HasDefinition
    {
        get
        {
            return true;
        }
    }

    public FollowingObjectType FollowingObjectType => FollowingObjectType.Table;

    public string FollowingStringType => TABLE_TYPE_STRING;

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.Table;

    public string FeedbackStringObjectType => TABLE_TYPE_STRING;

    public override int? TreeOrderNumber => ORDER;

    public override bool IsCoreObject
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// The folder comes from TABLE_TYPE_TABLE_NAME, not from a constant of this class, so changing
    /// that name also changes this folder.
    /// </summary>
    public override string WebCatalogFolder => TABLE_TYPE_TABLE_NAME;

    public override bool HasLocation => true;

    public override bool HasDataQuality => true;
}
