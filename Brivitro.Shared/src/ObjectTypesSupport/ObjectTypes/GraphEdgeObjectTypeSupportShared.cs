/*
 * Describes the graph edge object type as fixed metadata on the table-like base: type and menu
 * strings, a tree order of 6, the graph-edges catalog folder, and no definition. The single
 * TYPE_STRING value is returned as the type string and also as the following and feedback strings,
 * so editing it changes all three identifiers together.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class GraphEdgeObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared,
    IFollowingSupportShared, IFeedbackSupportShared
{
    private const string TYPE_STRING = "GRAPH_EDGE";
    private const string MENU_STRING = "Graph Edges";

    protected const int ORDER = 6;

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.GraphEdge;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => TYPE_STRING;
    public override string MenuString => MENU_STRING;
    public override bool HasDefinition => false;
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.GraphEdge;
    public string FollowingStringType => TYPE_STRING;
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.GraphEdge;
    public string FeedbackStringObjectType => TYPE_STRING;
    public override int? TreeOrderNumber => ORDER;
    public override string WebCatalogFolder => "graph-edges";
}
