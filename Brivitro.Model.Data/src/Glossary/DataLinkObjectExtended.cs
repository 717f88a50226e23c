/*
 * Adds editing state to a loaded term mapping so that a list of links can be checked and
 * unchecked, and then sorted into adds, deletes and updates. Initialize loads the row, marks it as
 * already stored and selected, and then builds the two hyperlink nodes from the loaded fields.
 * SetAsCurrentlyAdded records that a new entry has since been stored.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;
using System.Xml.Serialization;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Glossary
{
    public class DataLinkObjectExtended : DataLinkObject, IInitializable
    {
        /// <summary>
        /// IsSelected and IsDeleted are two views of one flag. A row loaded from the database
        /// starts selected and currently added, so it is IsUpdated; unchecking it makes it
        /// IsForDeleting. A new row that was never stored and is selected is IsForAdding.
        /// </summary>
        public bool IsForDeleting => IsCurrentlyAdded && IsDeleted;
        public bool IsForAdding => IsSelected && !IsCurrentlyAdded;
        public bool IsUpdated => IsSelected && IsCurrentlyAdded;
        public bool IsSelected { get; set; }
        public bool IsDeleted { get => !IsSelected; set => this.IsSelected = !value; }
        /// <summary>
        /// Set only by Initialize and SetAsCurrentlyAdded.
        /// </summary>
        public bool IsCurrentlyAdded { get; private set; }
        public bool IsModified { get; set; }
        public string LinkedObjectTypeForDisplay { get; set; }
        public NodeForHyperLinkEdit ObjectNode { get; set; }
        public NodeForHyperLinkEdit DocumentationNode { get; set; }


        public override void Initialize(DbDataReader dataRow)
        {
            base.Initialize(dataRow);
            this.IsSelected = true;
            // Taken from IsSelected, which was just set to true, so every loaded row counts as
            // already stored.
            this.IsCurrentlyAdded = this.IsSelected;
            // Runs after base.Initialize because the nodes are built from the loaded fields.
            this.InitNodes();
        }

        /// <summary>
        /// Builds the object and documentation link nodes. Empty class or type strings skip parsing
        /// and leave null. Both nodes are always created, even when their NodeData is null because
        /// the object type or documentation type did not parse.
        /// </summary>
        protected virtual void InitNodes()
        {
            SharedDatabaseClassEnum.DatabaseClass? documentationClass = default;
            if (!string.IsNullOrEmpty(this.ObjectDocumentationClass))
                documentationClass = SharedDatabaseClassEnum.StringToType(this.ObjectDocumentationClass, true);
            SharedDatabaseTypeEnum.DatabaseType? documentationType = default;
            if (!string.IsNullOrEmpty(this.ObjectDocumentationType))
                documentationType = SharedDatabaseTypeEnum.StringToType(this.ObjectDocumentationType);

            NodeData objectNodeData = null;
            if (this.ObjectTypeEnum is not null)
                objectNodeData = new NodeData
                {
                    Id = this.ObjectId,
                    Type = this.ObjectTypeEnum.Value,
                    ContainerId = this.ObjectDocumentationId,
                    ContainerType = SharedObjectTypeEnum.ObjectType.Database,
                    ContainerClass = documentationClass,
                    CustomInfo = new ObjectImageInfo(this.ObjectType, this.ObjectSubtype, this.ObjectSource, this.ObjectStatus)
                };
            this.ObjectNode = new NodeForHyperLinkEdit(objectNodeData, this.ObjectNameWithSchemaAndTitle);

            NodeData documentationNodeData = null;
            if (documentationType is not null)
                documentationNodeData = NodeData.Factory.GetDatabaseNodeData(this.ObjectDocumentationId, documentationType.Value, documentationClass);
            this.DocumentationNode = new NodeForHyperLinkEdit(documentationNodeData, this.ObjectDocumentationTitle);
        }

        /// <summary>
        /// Clears IsModified in the same step, so a freshly stored entry is not reported as
        /// changed.
        /// </summary>
        public void SetAsCurrentlyAdded()
        {
            this.IsCurrentlyAdded = true;
            this.IsModified = false;
        }
    }
}
