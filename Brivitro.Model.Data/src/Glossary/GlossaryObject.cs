/*
 * Represents a glossary as a documentation entry loaded from a database row, exposed through the
 * shared naming, navigation, drag and history interfaces. Initialize copies the glossary columns
 * into the properties and then passes the row to the base class. Identity falls back to -1 when
 * DocumentationId is null, and the glossary reports itself as the Database object type. A
 * hyperlink-edit node is built lazily from Id and Title, and SetLinkableContainerData writes
 * container details onto that node's data.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.CustomFields;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Interfaces.DragDrop;
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;

namespace Brivitro.Model.Data.Glossary
{
    public class GlossaryObject : CustomFieldsData, IInitializable, IBasicDataExtended, INavigationDraggable, IHistoryReadable, IId
    {
        /// <summary>
        /// Built on the first read of ObjectNode, so it captures Id and Title as they are at that
        /// moment; reading it before Initialize(dataRow) fixes the node to Id -1 and a null title.
        /// </summary>
        private readonly Lazy<NodeForHyperLinkEdit> objectNode;

        public int? DocumentationId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string DescriptionSearch { get; set; }
        public string Guid { get; set; }
        public string DescriptionPlain { get; set; }

        #region Additional properties

        int? IBasicData.Id { get { return DocumentationId; } }
        /// <summary>
        /// A null DocumentationId, as for a glossary not yet stored, becomes -1 for the int
        /// contract.
        /// </summary>
        int IId.Id { get { return DocumentationId ?? -1; } }
        public string Name { get { return Title; } }
        string INameSource.Source { get { return null; } }
        public string NameFormatted { get { return (this as IName).Name; } }
        string IHistoryReadable.Title { get { return null; } }

        #endregion

        #region IId
        public int Id { get { return DocumentationId ?? -1; } }
        #endregion

        /// <summary>
        /// The glossary is its own container, so this repeats Id, including the -1 fallback.
        /// </summary>
        public int ContainerId { get { return Id; } }

        #region INavigationDraggable
        /// <summary>
        /// Navigation and drag code sees a glossary as the Database type, matching
        /// ContainerObjectType and the ObjectType string.
        /// </summary>
        SharedObjectTypeEnum.ObjectType INavigationDraggable.ObjectType => SharedObjectTypeEnum.ObjectType.Database;
        public SharedObjectTypeEnum.ObjectType ContainerObjectType
            => SharedObjectTypeEnum.ObjectType.Database;
        #endregion

        public string ObjectType { get { return SharedObjectTypeEnum.ObjectType.Database.TypeToString(); } }
        public string Subtype { get { return null; } }
        public string Source { get { return null; } }
        public string Schema { get { return null; } }

        public int? TypeIconId { get { return null; } }

        public bool? ShowSchema { get { return null; } }
        public bool? ShowSchemaOverride { get { return null; } }

        #region INodeForHyperLinkEdit
        public NodeForHyperLinkEdit ObjectNode { get { return objectNode.Value; } }
        #endregion

        public GlossaryObject() : base()
        {
            objectNode = new Lazy<NodeForHyperLinkEdit>(() => new NodeForHyperLinkEdit(NodeData.Factory.GetGlossaryNodeData(Id), Title));
            Initialize();
        }

        public override void Initialize(DbDataReader dataRow)
        {
            DocumentationId = dataRow.Field<int>("documentation_id");
            Title = dataRow.Field<string>("title");
            Description = dataRow.Field<string>("description");
            CreationDate = dataRow.Field<DateTime>("creation_date");
            CreatedBy = dataRow.Field<string>("created_by");
            LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            ModifiedBy = dataRow.Field<string>("modified_by");
            DescriptionSearch = dataRow.Field<string>("description_search");
            Guid = dataRow.Field<string>("guid");
            DescriptionPlain = dataRow.Field<string>("description_plain");
            // The base class runs after the glossary columns are read, and it reads its own
            // columns from the same row.
            base.Initialize(dataRow);
        }

        public void SetLinkableContainerData(int? linkableContainerId, SharedDatabaseClassEnum.DatabaseClass? linkableContainerClass, SharedObjectTypeEnum.ObjectType? linkableContainerType)
        {
            // Reading ObjectNode here creates the lazy node if it does not exist yet; nothing is
            // written when the node has no NodeData.
            if (ObjectNode?.NodeData != null)
            {
                ObjectNode.NodeData.LinkableContainerId = linkableContainerId;
                ObjectNode.NodeData.LinkableContainerClass = linkableContainerClass;
                ObjectNode.NodeData.LinkableContainerType = linkableContainerType;
            }
        }
    }
}
