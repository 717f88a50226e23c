/*
 * Represents a lookup as listed in navigation and history views: name, title, audit fields,
 * workflow status, and value and link counts. Initialize reads its own columns and then defers to
 * the base class. The object and documentation hyperlink nodes are built lazily on first access
 * from Id, DatabaseId and the inherited database class and type values, so they reflect whatever
 * those values are at that moment.
 */
using System;
using System.Data.Common;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.StewardHub.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Lookups;

/// <summary>
/// Lookup base object for Lookup module's Item's Lookup's Details that doesn't contain definitions and description 
/// </summary>
public class LookupObjectWithoutDescription : BaseDataObjectFromDatabaseWithCustomFields, IId, INavigationDraggable, ITermDraggable, IObjectWithNodesForHyperlinkEdit, IHistoryReadable
{
    /// <summary>
    /// Created once per instance; after first access the nodes no longer follow later changes to
    /// Id, Name, Title or database data.
    /// </summary>
    private readonly Lazy<NodeForHyperLinkEdit> objectNode, documentationNode;
    public string NameWithSchema => Name;
    public string Schema => null;
    public string Name { get; set; }
    public string Title { get; set; }

    public string NameWithTitle
    {
        get
        {
            // Example: Name "Country" with an empty Title gives "Country"; with Title "ISO codes"
            // it gives "Country (ISO codes)".
            if (string.IsNullOrEmpty(this.Title))
                return this.Name;
            else
                return $"{this.Name} ({this.Title})";
        }
    }
    public int Id { get; set; }
    public string Type => "Lookup";
    public string ModifiedBy { get; set; }
    public string CreatedBy { get; set; }
    public DateTime? CreationDate { get; set; }
    public DateTime? LastModificationDate { get; set; }
    public string ObjectType => SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Lookup);
    public int WorkflowStatusId { get; set; }
    public string ExternalId { get; }
    bool? IHistoryReadable.ShowSchema => this.DatabaseDatabaseShowSchema;
    bool? IHistoryReadable.ShowSchemaOverride => this.DatabaseShowSchemaOverride;
    /// <summary>
    /// History views get no icon, subtype or source for a lookup, and the schema settings come from
    /// the database's show-schema fields.
    /// </summary>
    int? IHistoryReadable.TypeIconId => null;
    string IHistoryReadable.Subtype => null;
    string IHistoryReadable.Source => null;
    SharedObjectTypeEnum.ObjectType INavigationDraggable.ObjectType => SharedObjectTypeEnum.ObjectType.Lookup;
    /// <summary>
    /// The container is always the database, so ContainerObjectType is fixed and ContainerId
    /// mirrors DatabaseId.
    /// </summary>
    public int ContainerId => this.DatabaseId;
    public SharedObjectTypeEnum.ObjectType ContainerObjectType => SharedObjectTypeEnum.ObjectType.Database;
    public NodeForHyperLinkEdit ObjectNode => objectNode.Value;
    public NodeForHyperLinkEdit DocumentationNode => documentationNode.Value;

    public int AcceptedValuesCount { get; set; }
    public int ValuesForReviewCount { get; set; }
    public int RejectedValuesCount { get; set; }
    public int AllValuesCount { get; set; }
    public int LinkedColumnsCount { get; set; }
    public int LinkedTermsCount { get; set; }

    public LookupObjectWithoutDescription()
    {
        objectNode = new Lazy<NodeForHyperLinkEdit>(() => new NodeForHyperLinkEdit(NodeData.Factory.GetLookupNodeData(Id, DatabaseId, DatabaseClassEnum), NameWithTitle));
        documentationNode = new Lazy<NodeForHyperLinkEdit>(() => new NodeForHyperLinkEdit(NodeData.Factory.GetDocumentationNodeData(ContainerId, ContainerObjectType, DatabaseTypeEnum, DatabaseClassEnum), DatabaseTitle));
    }

    /// <summary>
    /// Chaining to the parameterless constructor is what creates the lazy node factories; without
    /// it ObjectNode and DocumentationNode would throw on a null field.
    /// </summary>
    public LookupObjectWithoutDescription(DbDataReader data) : this()
    {
        Initialize(data);
    }

    /// <summary>
    /// Own columns are read before base.Initialize, including lookup_id into Id; the nodes are not
    /// built here, only on first access.
    /// </summary>
    public override void Initialize(DbDataReader data)
    {
        this.Name = data.Field<string>("name");
        this.Title = data.Field<string>("title");
        this.Id = data.Field<int>("lookup_id");
        this.ModifiedBy = data.Field<string>("modified_by");
        this.CreationDate = data.Field<DateTime?>("creation_date");
        this.CreatedBy = data.Field<string>("created_by");
        this.LastModificationDate = data.Field<DateTime?>("last_modification_date");
        this.WorkflowStatusId = data.Field<int>("workflow_status_id");

        base.Initialize(data);
    }

    public string GetToolTip()
    {
        return Type;
    }
    public void SetLinkableContainerData(int? linkableContainerId, SharedDatabaseClassEnum.DatabaseClass? linkableContainerClass, SharedObjectTypeEnum.ObjectType? linkableContainerType)
    {
        // Reading ObjectNode forces the lazy node to be built, so call this only after Initialize
        // or the nodes keep default ids. The same linkable container values are written to both
        // nodes.
        if (ObjectNode?.NodeData is not null)
        {
            ObjectNode.NodeData.LinkableContainerId = linkableContainerId;
            ObjectNode.NodeData.LinkableContainerClass = linkableContainerClass;
            ObjectNode.NodeData.LinkableContainerType = linkableContainerType;
        }

        if (DocumentationNode?.NodeData is not null)
        {
            DocumentationNode.NodeData.LinkableContainerId = linkableContainerId;
            DocumentationNode.NodeData.LinkableContainerClass = linkableContainerClass;
            DocumentationNode.NodeData.LinkableContainerType = linkableContainerType;
        }
    }
}
