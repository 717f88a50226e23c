/*
 * A column suggestion row built on the base object data. It holds the column's name, type,
 * identity and nullability, a suggested primary-key name with an optional probability, a check
 * flag, and parent and path fields. Its two node builders work the same way as those in
 * PrimaryKeyBaseObjectWithLink, with unparsed object types defaulting to UnresolvedEntity.
 */
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.StewardHub.Models
{
    public class SuggestionsColumns : BaseObjectData
    {
        public bool IsChecked { get; set; }
        public string ColumnName { get; set; }
        public string Title { get; set; }
        public string ColumnDataType { get; set; }
        public bool ColumnIsIdentity { get; set; }
        /// <summary>
        /// Nullable, so unknown nullability is kept apart from both true and false.
        /// </summary>
        public bool? ColumnIsNullable { get; set; }

        public string PkName { get; set; }
        /// <summary>
        /// Null when no probability is given, which is distinct from a probability of zero.
        /// </summary>
        public int? PkProbability { get; set; }
        public int SuggestionID { get; set; }
        public int ColumnId { get; set; }
        public string Path { get; set; }
        public int? ParentId { get; set; }

        public override NodeForHyperLinkEdit CreateObjectNode()
        {
            // An unparsed ObjectType falls back to ObjectType.UnresolvedEntity. The container type and class
            // are not defaulted.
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
        /// The documentation node is always typed Database, with ObjectDocumentationType parsed as
        /// a database type and ObjectDocumentationTitle as its text.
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
