/*
 * Summary-view model of a database object. It adds usage statistics, an optional AI description
 * and linked-source details on top of the base object. After loading a reader row it builds three
 * hyperlink nodes: one for the object itself, one for its documentation container and one for its
 * linked source. The object is also exposed through the history and drag-drop interfaces. Call
 * SetLinkableContainerData after Initialize(DbDataReader); before that the nodes are null and the
 * call has no effect.
 */
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;

namespace Brivitro.Model.Data.Common.Objects
{
    public class RegularObjectForSummaryView : ExtendedBaseDataObjectWithCustomFieldsAndExternalId, IHistoryReadable, Interfaces.DragDrop.INavigationDraggable, Interfaces.DragDrop.INavigationDraggableWithSource
    {
        public double? SparkLineRowsCount { get; set; }
        public double? SparkLineFilteredRowsCountPercent { get; set; }
        public double? SparkLineFilteredRowsCount { get; set; }
        public DateTime? LastQueryDatetime { get; set; }
        public int? NumberOfUserQueries { get; set; }
        public DateTime? LastUserUpdate { get; set; }
        public int? NumberOfUserUpdates { get; set; }
        public DateTime? LastLoadTime { get; set; }
        public DateTime? StatsDatetime { get; set; }
        /// <summary>
        /// Can be null if there are no AI description for context
        /// </summary>
        public string DescriptionAI { get; private set; }

        /// <summary>
        /// Explicit interface members, so these mappings are seen only through an IHistoryReadable
        /// reference. The object's own properties are unchanged.
        /// </summary>
        bool? IHistoryReadable.ShowSchema => DatabaseDatabaseShowSchema;
        bool? IHistoryReadable.ShowSchemaOverride => DatabaseShowSchemaOverride;
        int? IHistoryReadable.TypeIconId => null;  // nothing for this on selected object history record

        public Data.OtherObjects.NodeForHyperLinkEdit ObjectNode { get; set; }
        public Data.OtherObjects.NodeForHyperLinkEdit DocumentationNode { get; set; }
        public Data.OtherObjects.NodeForHyperLinkEdit LinkedSourceNode { get; set; }
        public int? LinkedSourceDatabaseId { get; set; }
        public string LinkedSourceName { get; set; }
        public string LinkedSourceDatabaseType { get; set; }
        public string LinkedSourceSource { get; set; }
        /// <summary>
        /// Converts the Source string through UserTypeEnum.ObjectToType and takes its Value. This
        /// relies on the conversion giving a result for every Source this object can hold.
        /// </summary>
        UserTypeEnum.UserType Interfaces.DragDrop.INavigationDraggableWithSource.Source => UserTypeEnum.ObjectToType(Source).Value;

        public RegularObjectForSummaryView()
        {

        }
        public RegularObjectForSummaryView(DbDataReader data)
        {
            Initialize(data);
        }
        public override void Initialize(DbDataReader data)
        {
            // These linked-source columns must be in every row used for this class;
            // LinkedSourceNode is built from them at the end of this method.
            LinkedSourceId = data.Field<int?>("linked_source_id");  // part of summary only
            LinkedSourceDatabaseId = data.Field<int?>("linked_source_database");  // part of summary only
            LinkedSourceName = data.Field<string>("linked_source_name");  // part of summary only
            LinkedSourceDatabaseType = data.Field<string>("linked_source_database_type");  // part of summary only
            LinkedSourceSource = data.Field<string>("linked_source_source");  // part of summary only
            base.Initialize(data);
            // description_ai is optional, and the name is checked case-sensitively. Queries
            // without that column still load, and DescriptionAI then keeps its earlier value,
            // which is null on a new object.
            if (data.HasColumnCaseSensitive("description_ai"))
            {
                DescriptionAI = data.Field<string>("description_ai");
            }
            // Built after base.Initialize because it uses Id, ObjectTypeEnum, ContainerId,
            // ContainerObjectType and other values the base fills. The linkable container id is
            // not passed here; SetLinkableContainerData supplies it later.
            var objectNodeData = new OtherObjects.NodeData(Id, ObjectTypeEnum, null, null, containerClass: null, containedObjectsObjectType: null,
                   containerId: ContainerId,
                   containerType: ContainerObjectType,
                   linkableContainerClass: DatabaseClassEnum, linkableContainerType: null,
                   customInfo: new OtherObjects.ObjectImageInfo(ObjectType, Subtype, Source, Status));
            ObjectNode = new OtherObjects.NodeForHyperLinkEdit(objectNodeData, Name);
            // Points at the containing database and is titled with DatabaseTitle.
            var documentationNodeData = OtherObjects.NodeData.Factory.GetDocumentationNodeData(ContainerId, ContainerObjectType, DatabaseTypeEnum, DatabaseClassEnum);
            DocumentationNode = new OtherObjects.NodeForHyperLinkEdit(documentationNodeData, DatabaseTitle);
            // Built on every load, whatever the linked-source values are; the factory receives
            // them even when they are null.
            var linkedSourceNodeData = OtherObjects.NodeData.Factory.GetLinkedSourceNodeData(LinkedSourceId,
                LinkedSourceDatabaseId, LinkedSourceDatabaseType, LinkedSourceSource);
            LinkedSourceNode = new OtherObjects.NodeForHyperLinkEdit(linkedSourceNodeData, LinkedSourceName);
        }

        /// <summary>
        /// Sets linkable-container data only on the object and documentation nodes;
        /// LinkedSourceNode is left as it is. Each null check skips a node that has not been built,
        /// so calling this before Initialize changes nothing.
        /// </summary>
        public void SetLinkableContainerData(int? linkableContainerId,
            SharedDatabaseClassEnum.DatabaseClass? linkableContainerClass,
            SharedObjectTypeEnum.ObjectType? linkableContainerType)
        {
            if (ObjectNode?.NodeData != null)
            {
                ObjectNode.NodeData.LinkableContainerId = linkableContainerId;
                ObjectNode.NodeData.LinkableContainerClass = linkableContainerClass;
                ObjectNode.NodeData.LinkableContainerType = linkableContainerType;
            }

            if (DocumentationNode?.NodeData != null)
            {
                DocumentationNode.NodeData.LinkableContainerId = linkableContainerId;
                DocumentationNode.NodeData.LinkableContainerClass = linkableContainerClass;
                DocumentationNode.NodeData.LinkableContainerType = linkableContainerType;
            }

        }
    }
}
