/*
 * Represents a column proposed for linking, with its own approval state and display text plus
 * details of the object that owns it and of that object's documentation. Both hyperlink nodes are
 * built from the Object* and ObjectDocumentation* properties the first time ObjectNode or
 * DocumentationNode is read, and are then cached. Those properties must therefore be filled before
 * either node is read, and later changes never reach a node that is already built. Display strings
 * join the formatted path and name with an optional title, and the owner's schema prefix follows
 * the show-schema override rule.
 */
using System;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Model.Data.StewardHub.Interfaces;
using Brivitro.Shared.Tools.ERD;

namespace Brivitro.Model.Data.StewardHub.Models
{
    public class ColumnForLinkingSuggestion : IObjectForLinkingSuggestion, ISelectable
    {
        public bool IsApproved { get; set; }
        public bool IsRejected { get; set; }
        /// <summary>
        /// Selectable only while neither approved nor rejected, so setting either flag takes the
        /// column out of selection.
        /// </summary>
        public bool CanBeSelected => !IsApproved && !IsRejected;
        /// <summary>
        /// Adds the title in parentheses when one is present: if the formatted path and name is A
        /// and the title is T, the result is "A (T)". A null or empty title yields A alone.
        /// </summary>
        public string ElementNameWithTitleAndPathFormatted =>
            string.IsNullOrEmpty(Title)
                ? ElementNameWithPathFormatted
                : $"{ElementNameWithPathFormatted} ({Title})";
        
        /// <summary>
        /// Each Lazy runs its factory once, on first access, and keeps the result for every later
        /// read.
        /// </summary>
        private readonly Lazy<NodeForHyperLinkEdit> objectNode;
        private readonly Lazy<NodeForHyperLinkEdit> documentationNode;

        public NodeForHyperLinkEdit ObjectNode => objectNode.Value;
        public NodeForHyperLinkEdit DocumentationNode => documentationNode.Value;
        public int Id { get; set; }
        public int SuggestionId { get; set; }
        public string Description { get; set; }
        public string Datatype { get; set; }
        public string Path { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Source { get; set; }
        public string Status { get; set; }
        public string Type => "COLUMN";
        public string Subtype { get; set; }
        public bool IsSelected { get; set; } = true;
        public string ObjectName { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectSchema { get; set; }
        public int ObjectId { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectStatus { get; set; }
        public int ObjectDocumentationId { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public string ObjectDocumentationClass { get; set; }
        public string ObjectDocumentationType { get; set; }
        public bool? ObjectDocumentationShowSchemaOverride { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }

        public ColumnForLinkingSuggestion()
        {
            // ObjectObjectTypeEnum.Value throws if ObjectType converts to null, so ObjectType must
            // hold a recognized type before ObjectNode is first read.
            objectNode = new Lazy<NodeForHyperLinkEdit>(
                () => new NodeForHyperLinkEdit(
                    new NodeData(ObjectId, ObjectObjectTypeEnum.Value, null, null, null, null,
                        ObjectDocumentationId, ObjectDocumentationObjectTypeEnum,
                        ObjectDocumentationClassEnum, null,
                        new ObjectImageInfo(ObjectType, ObjectSubtype,
                            ObjectSource, ObjectStatus)), ObjectNameWithSchemaAndTitle));
            // This node also takes .Value on the derived documentation object type, so
            // ObjectDocumentationClass must map to a type before DocumentationNode is read.
            documentationNode = new Lazy<NodeForHyperLinkEdit>(() => new NodeForHyperLinkEdit(
                NodeData.Factory.GetDocumentationNodeData(ObjectDocumentationId,
                    ObjectDocumentationObjectTypeEnum.Value, ObjectDocumentationDatabaseType,
                    ObjectDocumentationClassEnum)
                , ObjectDocumentationTitle));
        }

        private string ElementNameWithPathFormatted => ColumnNames.GetFullNameFormatted(Path, Name);
        
        private string ObjectNameWithTitle =>
            string.IsNullOrEmpty(ObjectTitle)
                ? ObjectName
                : $"{ObjectName} ({ObjectTitle})";

        /// <summary>
        /// The schema is prefixed only when it is non-empty and ShowSchemaEffective holds. For
        /// example, schema "sales", name "Orders" and title "Open orders" give "sales.Orders (Open
        /// orders)".
        /// </summary>
        private string ObjectNameWithSchemaAndTitle =>
            !string.IsNullOrEmpty(ObjectSchema) && ShowSchemaEffective
                ? $"{ObjectSchema}.{ObjectNameWithTitle}"
                : ObjectNameWithTitle;

        /// <summary>
        /// An explicit override wins: an override of false hides the schema even when ShowSchema is
        /// true. ShowSchema decides only when the override is null, and a null ShowSchema counts as
        /// false.
        /// </summary>
        private bool ShowSchemaEffective =>
            ObjectDocumentationShowSchemaOverride.GetValueOrDefault() ||
            (!ObjectDocumentationShowSchemaOverride.HasValue &&
             ObjectDocumentationShowSchema.GetValueOrDefault());

        /// <summary>
        /// A null class string stays null without calling the converter, and that null then flows
        /// into the object type derived below.
        /// </summary>
        private SharedDatabaseClassEnum.DatabaseClass? ObjectDocumentationClassEnum =>
            ObjectDocumentationClass != null
                ? SharedDatabaseClassEnum.StringToType(ObjectDocumentationClass, true)
                : (SharedDatabaseClassEnum.DatabaseClass?)null;
        private SharedObjectTypeEnum.ObjectType? ObjectDocumentationObjectTypeEnum =>
            SharedDatabaseClassEnum.GetDatabaseClassObjectType(ObjectDocumentationClassEnum);
        private SharedObjectTypeEnum.ObjectType? ObjectObjectTypeEnum =>
            SharedObjectTypeEnum.StringToType(ObjectType);
        private SharedDatabaseTypeEnum.DatabaseType? ObjectDocumentationDatabaseType =>
            SharedDatabaseTypeEnum.StringToType(ObjectDocumentationType);
    }
}
