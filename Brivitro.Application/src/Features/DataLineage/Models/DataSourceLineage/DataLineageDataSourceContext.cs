/*
 * Adds an external flow count and the raw linked-object pairs behind the children; the constructor
 * sets the data source id first so grouping can use it.
 */
namespace Brivitro.Application.Features.DataLineage.Models.DataSourceLineage;
public class DataLineageDataSourceContext : BaseDataLineageDataSourceContext
{
    public int ExternalFlowsCount { get; private set; }
    public List<DataLineageLinkedObjects> LinkedChildren { get; private init; } = new List<DataLineageLinkedObjects>();

    public DataLineageDataSourceContext(int dataSourceId)
    {
        SetDataSourceId(dataSourceId);
    }

    public DataLineageDataSourceContext SetExternalFlowsCount(int value)
    {
        ExternalFlowsCount = value;
        return this;
    }

    public DataLineageDataSourceContext AddToLinkedChildren(IEnumerable<DataLineageLinkedObjects> linkedChildren)
    {
        // The pairs are kept as given, then filtered to this data source's children and merged
        // into the type groups.
        LinkedChildren.AddRange(linkedChildren ?? Array.Empty<DataLineageLinkedObjects>());
        SetChildrenByObjectType(linkedChildren);
        return this;
    }
}
