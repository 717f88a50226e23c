/*
 * Builds the search index object type on TableLikeObjectTypeSupportShared. It returns fixed
 * strings and enum members for its type, menu, single name, following and feedback, plus a tree
 * order number and the catalog folder. HasDefinition is switched off.
 */
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class SearchIndexObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared, IFollowingSupportShared, IFeedbackSupportShared
{
    /// <summary>
    /// One constant feeds TypeString, FollowingStringType and FeedbackStringObjectType, which keeps
    /// all three identical.
    /// </summary>
    private const string TYPE_STRING = "SEARCH_INDEX";
    private const string MENU_STRING = "Search Indexes";
    private const string SEARCH_INDEX_SINGLE_STRING = "Search Index";
    /// <summary>
    /// TreeOrderNumber returns this value. As a const it is fixed at compile time, so a subclass
    /// that declares its own ORDER still reports 7 unless it overrides TreeOrderNumber too.
    /// </summary>
    protected const int ORDER = 7;

    public override ObjectType ObjectType
    {
        get
        {
            return ObjectType.SearchIndex;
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
            return TYPE_STRING;
        }
    }

    public override string MenuString
    {
        get
        {
            return MENU_STRING;
        }
    }

    public override string SingleString
    {
        get
        {
            return SEARCH_INDEX_SINGLE_STRING;
        }
    }

    public override bool HasDefinition
    {
        get
        {
            return false;
        }
    }

    public FollowingObjectType FollowingObjectType => FollowingObjectType.SearchIndex;

    public string FollowingStringType => TYPE_STRING;

    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.SearchIndex;

    public string FeedbackStringObjectType => TYPE_STRING;

    public override int? TreeOrderNumber => ORDER;

    public override string WebCatalogFolder => "search-indexes";
}
