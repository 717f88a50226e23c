/*
 * A base object row carrying an optional statistics row count, which builds the hyperlink nodes
 * for the object and for the documentation that holds it.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Model.Data.StewardHub.Models
{
    public class PrimaryKeyBaseObjectWithLink : BaseObjectData
    {
        /// <summary>
        /// Nullable, so an unknown count stays distinct from zero.
        /// </summary>
        public long? StatsRowCount { get; set; }

        /// <summary>
        /// An unparsed ObjectType falls back to ObjectType.UnresolvedEntity, so the node always has a type.
        /// Container type and class get no such fallback.
        /// </summary>
        public override NodeForHyperLinkEdit CreateObjectNode()
        {
            // The display text is ObjectNameWithSchemaAndTitle, and the raw type, subtype, source
            // and status strings go to the image info unparsed.
            return new NodeForHyperLinkEdit(new NodeData()
            {
                Id = ObjectId,
                Type = SharedObjectTypeEnum.StringToType(ObjectType) ?? SharedObjectTypeEnum.ObjectType.UnresolvedEntity,
                ContainerId = ObjectDocumentationId,
                ContainerType = SharedObjectTypeEnum.StringToType(ObjectDocumentationType),
                ContainerClass = SharedDatabaseClassEnum.StringToType(ObjectDocumentationClass, true),
                CustomInfo = new ObjectImageInfo(ObjectType, ObjectSubtype, ObjectSource, ObjectStatus)
            }, ObjectNameWithSchemaAndTitle);
        }

        /// <summary>
        /// Here ObjectDocumentationType is parsed as a database type for a node that is always
        /// typed Database, while CreateObjectNode parses the same string as an object type for
        /// ContainerType. The node is labelled with ObjectDocumentationTitle.
        /// </summary>
        public override NodeForHyperLinkEdit CreateDocumentationNode()
        {
            return new NodeForHyperLinkEdit(NodeData.Factory.GetDocumentationNodeData(
                ObjectDocumentationId,
                SharedObjectTypeEnum.ObjectType.Database,
                SharedDatabaseTypeEnum.StringToType(ObjectDocumentationType),
                SharedDatabaseClassEnum.StringToType(ObjectDocumentationClass, true)), ObjectDocumentationTitle);
        }
    }
}
