/*
 * Describes the graph node object type as fixed metadata on the table-like base: type and menu
 * strings, a tree order of 5, the graph-nodes catalog folder, and no definition. The single
 * TYPE_STRING value is returned as the type string and also as the following and feedback strings,
 * so editing it changes all three identifiers together.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.Shared.ObjectTypesSupport.ObjectTypes;

public class GraphNodeObjectTypeSupportShared : TableLikeObjectTypeSupportShared, IObjectTypeSupportShared,
    IFollowingSupportShared, IFeedbackSupportShared
{
    private const string TYPE_STRING = "GRAPH_NODE";
    private const string MENU_STRING = "Graph Nodes";

    protected const int ORDER = 5;

    public override SharedObjectTypeEnum.ObjectType ObjectType => SharedObjectTypeEnum.ObjectType.GraphNode;
    public override IObjectTypeSupportShared SharedObjectTypeSupport => this;
    public override string TypeString => TYPE_STRING;
    public override string MenuString => MENU_STRING;
    public override bool HasDefinition => false;
    public FollowingObjectTypeEnum.FollowingObjectType FollowingObjectType => FollowingObjectTypeEnum.FollowingObjectType.GraphNode;
    public string FollowingStringType => TYPE_STRING;
    public FeedbackObjectType FeedbackObjectType => FeedbackObjectType.GraphNode;
    public string FeedbackStringObjectType => TYPE_STRING;
    public override int? TreeOrderNumber => ORDER;
    public override string WebCatalogFolder => "graph-nodes";
}
