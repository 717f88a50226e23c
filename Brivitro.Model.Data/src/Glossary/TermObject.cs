/*
 * Models one glossary term read from a DbDataReader row. Initialize copies the term's named
 * columns into properties and then hands the same row to the base class. The two hyperlink nodes
 * are built lazily from those properties the first time either is read, so rows must be loaded
 * before the nodes are touched. Several interface members are mapped onto term fields, and others
 * return null or fixed values. SetLinkableContainerData reads both nodes, building them if needed,
 * and then stamps the same container data onto each.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.StewardHub.Interfaces;

namespace Brivitro.Model.Data.Glossary
{
    /// <summary>
    /// A glossary term; its container is the glossary identified by DatabaseId.
    /// </summary>
    public class TermObject : CustomFieldsData, IInitializable, IBasicDataExtended, ITermDraggable, IDocumentationIconConvertible, IObjectWithNodesForHyperlinkEdit, IHistoryReadable, INavigationDraggable
    {
        /// <summary>
        /// Each Lazy builds its node once and keeps it, so changing Title, DatabaseId, ParentId or
        /// TypeTitle after the first read does not update a node that already exists.
        /// </summary>
        private readonly Lazy<NodeForHyperLinkEdit> objectNode;
        private readonly Lazy<NodeForHyperLinkEdit> documentationNode;

        /// <summary>
        /// Name and NameWithSchema both return Title unchanged.
        /// </summary>
        public string Name { get { return Title; } }
        public string NameFormatted { get { return (this as IName).Name; } }
        public string NameWithSchema { get { return Title; } }

        public int? TermId { get; set; }

        public int? DatabaseId { get; set; }
        public string DatabaseTitle { get; set; }
        public string DatabaseType { get; set; }
        public string DatabaseClass { get; set; }
        public bool? DatabaseShowSchema { get; set; }
        public bool? DatabaseShowSchemaOverride { get; set; }

        public int? TypeId { get; set; }
        public string TypeTitle { get; set; }
        public int TypeSort { get; set; }
        public int? TypeIconId { get; set; }

        public int? ParentId { get; set; }

        public string Title { get; set; }
        public string Description { get; set; }
        public string DescriptionSearch { get; set; }
        public string DescriptionPlain { get; set; }
        public string DescriptionAI { get; set; }
        /// <summary>
        /// Exact, case-sensitive match on the type title; any other type returns false.
        /// </summary>
        public bool GenerateDescriptionAIIsSupported => new[] { "KPI", "Term" }.Contains(TypeTitle);

        public DateTime? CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public int? WorkflowStatusId { get; set; }

        #region Additional properties

        /// <summary>
        /// The interface Id keeps null for a term without an id. The public Id below maps that case
        /// to -1, and the lazy object node is built from the public Id, so such a term gets a node
        /// for id -1.
        /// </summary>
        int? IBasicData.Id { get { return TermId; } }
        public int Id { get { return TermId ?? -1; } }
        string INameSource.Source { get { return null; } }
        string IHistoryReadable.Schema { get { return null; } }

        /// <summary>
        /// The history view takes its schema flags from the glossary's loaded database values,
        /// while Schema itself is always null.
        /// </summary>
        bool? IHistoryReadable.ShowSchema { get { return DatabaseShowSchema; } }
        bool? IHistoryReadable.ShowSchemaOverride { get { return DatabaseShowSchemaOverride; } }

        string IHistoryReadable.Subtype { get { return null; } }
        string IHistoryReadable.Source { get { return null; } }
        int? IHistoryReadable.TypeIconId { get { return TypeIconId; } }
        #endregion

        #region IBaseMetadata
        /// <summary>
        /// -1 when the term has no DatabaseId.
        /// </summary>
        public int ContainerId => DatabaseId ?? -1;
        /// <summary>
        /// For drag and drop the object type is fixed as Term, and its container type is fixed as
        /// Database, which matches ContainerId coming from DatabaseId.
        /// </summary>
        SharedObjectTypeEnum.ObjectType INavigationDraggable.ObjectType
            => SharedObjectTypeEnum.ObjectType.Term;
        public SharedObjectTypeEnum.ObjectType ContainerObjectType
            => SharedObjectTypeEnum.ObjectType.Database;
        #endregion

        public string ObjectType
        {
            get { return SharedObjectTypeEnum.TypeToString((SharedObjectTypeEnum.ObjectType?)SharedObjectTypeEnum.ObjectType.Term); }
        }

        public IEnumerable<IDomainsAreasLinkSelectable> UpdatedLinkedDomainsAndAreas { get; set; }

        #region INodeForHyperLinkEdit
        /// <summary>
        /// The first read of either property runs its factory with the field values current at that
        /// moment.
        /// </summary>
        public NodeForHyperLinkEdit ObjectNode { get { return objectNode.Value; } }
        public NodeForHyperLinkEdit DocumentationNode { get { return documentationNode.Value; } }
        #endregion

        public TermObject() : base()
        {
            // DatabaseId.Value throws if DatabaseId is null when the node is first read, so both
            // nodes need a loaded DatabaseId.
            objectNode = new Lazy<NodeForHyperLinkEdit>(() => new NodeForHyperLinkEdit(NodeData.Factory.GetGlossaryEntryNodeData(Id, DatabaseId.Value, ParentId, TypeTitle), Title));
            documentationNode = new Lazy<NodeForHyperLinkEdit>(() => new NodeForHyperLinkEdit(NodeData.Factory.GetGlossaryNodeData(DatabaseId.Value), DatabaseTitle));
            // The lazy nodes are not built here; Initialize() only runs the parameterless setup.
            Initialize();
        }

        /// <summary>
        /// Every column except workflow_status_id is read by name, so the query has to return all
        /// of them. The nullable reads also accept database nulls.
        /// </summary>
        public override void Initialize(DbDataReader dataRow)
        {
            TermId = dataRow.Field<int?>("term_id");
            DatabaseId = dataRow.Field<int?>("database_id");
            DatabaseTitle = dataRow.Field<string>("database_title");
            DatabaseType = dataRow.Field<string>("database_type");
            DatabaseClass = dataRow.Field<string>("database_class");
            DatabaseShowSchema = dataRow.Field<bool?>("database_show_schema");
            DatabaseShowSchemaOverride = dataRow.Field<bool?>("database_show_schema_override");
            TypeId = dataRow.Field<int?>("type_id");
            TypeTitle = dataRow.Field<string>("type_title");
            // Non-nullable, so the row must carry type_sort.
            TypeSort = dataRow.Field<int>("type_sort");
            TypeIconId = dataRow.Field<int?>("type_icon_id");
            ParentId = dataRow.Field<int?>("parent_id");
            Title = dataRow.Field<string>("title");
            Description = dataRow.Field<string>("description");
            DescriptionSearch = dataRow.Field<string>("description_search");
            DescriptionPlain = dataRow.Field<string>("description_plain");
            DescriptionAI = dataRow.Field<string>("description_ai");
            CreationDate = dataRow.Field<DateTime?>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime?>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            SourceId = dataRow.Field<int?>("source_id");
            // The column is optional in queries; when it is absent the id stays null, but a
            // present column is read as a non-nullable int.
            WorkflowStatusId = dataRow.HasColumn("workflow_status_id") ? dataRow.Field<int>("workflow_status_id") : (int?)null;

            // The base class is initialized last, from the same row and the same record, after the
            // term's own fields are set.
            base.Initialize(dataRow);
        }

        /// <summary>
        /// Reading both nodes here creates them, so Id, DatabaseId, ParentId, TypeTitle, Title and
        /// DatabaseTitle should be loaded first.
        /// </summary>
        public void SetLinkableContainerData(int? linkableContainerId, SharedDatabaseClassEnum.DatabaseClass? linkableContainerClass, SharedObjectTypeEnum.ObjectType? linkableContainerType)
        {
            // Reading ObjectNode here builds the node if it has not been built yet. The null
            // checks skip a node that has no NodeData. Passing null for all three arguments
            // overwrites any earlier link target with null.
            if (ObjectNode?.NodeData != null)
            {
                ObjectNode.NodeData.LinkableContainerId = linkableContainerId;
                ObjectNode.NodeData.LinkableContainerClass = linkableContainerClass;
                ObjectNode.NodeData.LinkableContainerType = linkableContainerType;
            }
            // The documentation node gets the same three values, so both links share one linkable
            // container.
            if (DocumentationNode?.NodeData != null)
            {
                DocumentationNode.NodeData.LinkableContainerId = linkableContainerId;
                DocumentationNode.NodeData.LinkableContainerClass = linkableContainerClass;
                DocumentationNode.NodeData.LinkableContainerType = linkableContainerType;
            }
        }
    }
}
