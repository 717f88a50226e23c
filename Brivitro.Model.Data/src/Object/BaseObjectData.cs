/*
 * Holds an object's stored string codes and names, and derives the rest from them on each read.
 * The derived values are enum forms of the codes, the effective show-schema flag, and display
 * names built from schema, name and title. The two node builders turn these values into hyperlink
 * nodes, one for the object and one for its documentation container, so each node reflects the
 * strings as they are at call time.
 */
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Model.Data.Object
{
    public abstract class BaseObjectData
    {
        #region PROPERTIES
        
        public int ObjectId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectTitle { get; set; }

        /// <summary>
        /// Code of object type
        /// </summary>
        public string ObjectType { get; set; }
        /// <summary>
        /// Object type, for enum values check SharedObjectTypeEnum.ObjectType
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum { get => SharedObjectTypeEnum.StringToType(ObjectType); }
        /// <summary>
        /// Code of object subtype
        /// </summary>
        public string ObjectSubtype { get; set; }
        /// <summary>
        /// Same value as ObjectSubtype under another name; it has no storage of its own, so setting
        /// ObjectSubtype changes it.
        /// </summary>
        public string TermTypeCode { get => ObjectSubtype; }
        /// <summary>
        /// Object subtype, for enum values check SharedObjectSubtypeEnum.ObjectSubtype
        /// </summary>
        public SharedObjectSubtypeEnum.ObjectSubtype? ObjectSubtypeEnum => SharedObjectSubtypeEnum.StringToType(ObjectTypeEnum, ObjectSubtype);
        public string ObjectSource { get; set; }
        public UserTypeEnum.UserType? ObjectSourceEnum { get => UserTypeEnum.ObjectToType(ObjectSource); }
        public string ObjectStatus { get; set; }
        public SynchronizeStateEnum.SynchronizeState ObjectStatusEnum { get => SynchronizeStateEnum.DBStringToState(ObjectStatus); }
        public string ObjectDescriptionPlain { get; set; }

        public int ObjectDocumentationId { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        
        /// <summary>
        /// Code of documentation type
        /// </summary>
        public string ObjectDocumentationType { get; set; }
        /// <summary>
        /// Documentation type, for enum values check SharedDatabaseTypeEnum.DatabaseType
        /// </summary>
        public SharedDatabaseTypeEnum.DatabaseType? ObjectDocumentationTypeEnum 
            => SharedDatabaseTypeEnum.StringToType(ObjectDocumentationType ?? ObjectSubtype);

        public string ObjectDocumentationClass { get; set; }
        /// <summary>
        /// When ObjectDocumentationClass is null, the object's own type code is parsed instead; the
        /// documentation type above falls back to ObjectSubtype in the same way.
        /// </summary>
        public SharedDatabaseClassEnum.DatabaseClass? ObjectDocumentationClassEnum 
            => SharedDatabaseClassEnum.StringToType(ObjectDocumentationClass ?? ObjectType, true);

        public bool? ObjectDocumentationShowSchemaOverride { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }
        public string SourceDatabaseType { get; set; }
        #region CALCULATED PROPERTIES
        public bool ShowSchemaEffective => ObjectDocumentationShowSchemaEffective;
        /// <summary>
        /// An override of true forces true, false forces false, and null defers to
        /// ObjectDocumentationShowSchema, which counts as false when null. Example: override null
        /// with show-schema true gives true; override false with show-schema true gives false.
        /// </summary>
        public bool ObjectDocumentationShowSchemaEffective =>
            ObjectDocumentationShowSchemaOverride == true ? true :
            ObjectDocumentationShowSchemaOverride == null ? (ObjectDocumentationShowSchema ?? false) :
            false;
        #endregion
        #endregion
        #region METHODS
        public string ObjectNameWithTitle
        {
            get
            {
                var enumValue = ObjectTypeEnum;
                // Database, Domain, Term and Glossary show the title alone, even when it is null
                // or empty. Other types show the name, adding the title in parentheses only when
                // it is non-empty: name Orders with title Sales orders gives Orders (Sales
                // orders).
                return (enumValue == SharedObjectTypeEnum.ObjectType.Database ||
                    enumValue == SharedObjectTypeEnum.ObjectType.Domain ||
                    enumValue == SharedObjectTypeEnum.ObjectType.Term ||
                    enumValue == SharedObjectTypeEnum.ObjectType.Glossary) ?
                    ObjectTitle
                    : string.IsNullOrEmpty(ObjectTitle) ? ObjectName : ObjectName + " (" + ObjectTitle + ")";
            }
        }

        /// <summary>
        /// The prefix needs both a non-empty schema and the effective flag; schema dbo with the
        /// flag off still yields just Orders.
        /// </summary>
        public string ObjectNameWithSchema =>
            !string.IsNullOrEmpty(ObjectSchema) && ShowSchemaEffective ? ObjectSchema + '.' + ObjectName : ObjectName;

        /// <summary>
        /// Same prefix rule applied to the titled name, e.g. dbo.Orders (Sales orders); for the
        /// four title-only types this gives schema plus title.
        /// </summary>
        public string ObjectNameWithSchemaAndTitle =>
            !string.IsNullOrEmpty(ObjectSchema) && ShowSchemaEffective ? ObjectSchema + '.' + ObjectNameWithTitle : ObjectNameWithTitle;
        /// <summary>
        /// The node type falls back to UnresolvedEntity when the code does not parse. CustomInfo
        /// depends on type: Term gets the subtype code, Database and Glossary get the documentation
        /// type or Manual, Report gets a LinkedSourceImageInfo, and any other type gets an
        /// ObjectImageInfo. The object cast gives the mixed branches one common type.
        /// </summary>
        public virtual NodeForHyperLinkEdit CreateObjectNode() =>
            new NodeForHyperLinkEdit(
                new NodeData
                {
                    Id = ObjectId,
                    Type = ObjectTypeEnum ?? SharedObjectTypeEnum.ObjectType.UnresolvedEntity,
                    ContainerId = ObjectDocumentationId,
                    ContainerType = SharedDatabaseClassEnum.GetDatabaseClassObjectType(ObjectDocumentationClassEnum),
                    ContainerClass = ObjectDocumentationClassEnum,
                    CustomInfo =
                        (ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.Term) ? ObjectSubtype :
                        (ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.Database || ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.Glossary) ? 
                        ObjectDocumentationTypeEnum ?? SharedDatabaseTypeEnum.DatabaseType.Manual :
                        ObjectTypeEnum == SharedObjectTypeEnum.ObjectType.Report ? new LinkedSourceImageInfo(SourceDatabaseType, ObjectSource) :
                        (object)new ObjectImageInfo(ObjectType, ObjectSubtype, ObjectSource, ObjectStatus)
                },
                    ObjectNameWithSchemaAndTitle);
        /// <summary>
        /// The container type defaults to Database when the documentation class maps to no object
        /// type; the node is labelled with the documentation title.
        /// </summary>
        public virtual NodeForHyperLinkEdit CreateDocumentationNode() =>
            new NodeForHyperLinkEdit(
                NodeData.Factory.GetDocumentationNodeData(
                    ObjectDocumentationId,
                    SharedDatabaseClassEnum.GetDatabaseClassObjectType(ObjectDocumentationClassEnum) ?? SharedObjectTypeEnum.ObjectType.Database,
                    ObjectDocumentationTypeEnum,
                    ObjectDocumentationClassEnum),
                    ObjectDocumentationTitle);
        #endregion
    }
}
