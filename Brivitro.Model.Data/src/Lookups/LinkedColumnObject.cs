/*
 * Describes one column's link to a lookup as read from a single data-reader row: the owning
 * object, the column element, the documentation that holds it, and the lookup id with its last
 * synchronization date. Initialize copies the row into inherited and own properties, then derives
 * enum values from the stored type strings and uses them to build hyperlink nodes for the owning
 * object and its documentation. Several Linked* properties re-expose inherited values under the
 * names the lookup interfaces use.
 */
using System;
using System.Data.Common;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.OtherObjects;
using Brivitro.Shared.Enums;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Lookups;

/// <summary>
/// BaseDataObject used for displaying lookups linked to columns
/// It doesn't initialize Lookup data, just lookup link data.
/// </summary>
public class LinkedColumnObject : BaseLinkObject, IObjectLinkedToLookup, IGoTo
{
	public int? LookupId { get; set; }
	public DateTime? LastLookupSynchronizationDate { get; set; }
	public bool IsDeleted { get; set; }
	/// <summary>
	/// Lets the display context force schema names on; the two overrides below OR it with the
	/// inherited setting, so it can add schemas but never hide them.
	/// </summary>
	public bool ContextShowSchema { get; set; }
	public string ModifiedBy { get; set; }
	public DateTime LastModificationDate { get; set; }
	public string CreatedBy { get; set; }
	public DateTime CreationDate { get; set; }
	public int? ValuesStatsCounter { get; set; }

	public override bool ShowSchemaEffective => base.ShowSchemaEffective || ContextShowSchema;
	public override bool ObjectDocumentationShowSchemaEffective => base.ObjectDocumentationShowSchemaEffective || ContextShowSchema;

	public string LinkedObjectFullName => ObjectNameWithSchemaAndTitle;
	public int LinkedObjectId => ObjectId;
	public string LinkedObjectType => ObjectType;
	public string LinkedElementName => ElementNameWithTitleAndPathFormatted;
	public string LinkedElementNameForHTMLExport => ElementNameWithTitle;
	public string LinkedElementNameForExcelExport => ElementNameWithTitleAndPath;
	public string LinkedElementPath => ElementPath;
	public string DocumentationOfLinkedObject => ObjectDocumentationTitle;
	public int? ContainerId => ObjectDocumentationId;
	/// <summary>
	/// Explicit IGoTo implementation: a FullName of X is shown to go-to callers as "column X",
	/// while the public FullName stays unchanged.
	/// </summary>
	string IGoTo.FullName => "column " + FullName;
	public string ContainerClass => ObjectDocumentationClass;

	public LinkedColumnObject()
    {
    }
    public LinkedColumnObject(DbDataReader data)
    {
        Initialize(data);
    }

    public void Initialize(DbDataReader data)
    {
        ObjectType = data.Field<string>("object_type");
        ObjectSubtype = data.Field<string>("object_subtype");
        ObjectSource = data.Field<string>("object_source");
        ObjectStatus = data.Field<string>("object_status");
        ObjectId = data.Field<int>("object_id");
        ObjectName = data.Field<string>("object_name");
        ObjectSchema = data.Field<string>("object_schema");
        ObjectTitle = data.Field<string>("object_title");
        ObjectDocumentationTitle = data.Field<string>("object_documentation_title");
        ObjectDocumentationClass = data.Field<string>("object_documentation_class");
        ObjectDocumentationType = data.Field<string>("object_documentation_type");
        ObjectDocumentationShowSchema = data.Field<bool?>("object_documentation_show_schema");
        ObjectDocumentationShowSchemaOverride = data.Field<bool?>("object_documentation_show_schema_override");
        // Read as a non-null integer; it also serves as ContainerId for the object node built
        // below.
        ObjectDocumentationId = data.Field<int>("object_documentation_id");

        ElementId = data.Field<int>("element_id");
        ElementName = data.Field<string>("element_name");
        ElementPath = data.Field<string>("element_path");
        ElementTitle = data.Field<string>("element_title");
        ElementSubtype = data.Field<string>("element_subtype");
        ElementType = data.Field<string>("element_type");
        ElementSource = data.Field<string>("element_source");
        ElementStatus = data.Field<string>("element_status");

        LookupId = data.Field<int?>("lookup_id");
        LastLookupSynchronizationDate = data.Field<DateTime?>("last_lookup_synchronization_date");

        CreationDate = data.Field<DateTime>("creation_date");
        CreatedBy = data.Field<string>("created_by");
        LastModificationDate = data.Field<DateTime>("last_modification_date");
        ModifiedBy = data.Field<string>("modified_by");

        // Must run after all fields are read, because the enum properties parse ObjectType,
        // ObjectDocumentationClass and ObjectDocumentationType on access; an unrecognized object
        // type leaves ObjectNode null.
        if (ObjectObjectTypeEnum.HasValue)
        {
            // The node carries the object id and type, the documentation container and an
            // ObjectImageInfo built from type, subtype, source and status, with
            // LinkedObjectFullName as the displayed text.
            ObjectNode = new NodeForHyperLinkEdit(
               new NodeData(ObjectId, ObjectObjectTypeEnum.Value, null, null, null, null, ContainerId, ObjectDocumentationObjectTypeEnum, ObjectDocumentationClassEnum, null, new ObjectImageInfo(ObjectType, ObjectSubtype, ObjectSource, ObjectStatus)),
               LinkedObjectFullName);
        }

        // Built only when the documentation class maps to an object type; otherwise
        // DocumentationNode stays null.
        if (ObjectDocumentationObjectTypeEnum.HasValue)
        {
            var nodeData = NodeData.Factory.GetDocumentationNodeData(ObjectDocumentationId, ObjectDocumentationObjectTypeEnum.Value, ObjectDocumentationDatabaseType, ObjectDocumentationClassEnum);
            DocumentationNode = new NodeForHyperLinkEdit(nodeData, DocumentationOfLinkedObject);
        }
    }

    public NodeForHyperLinkEdit ObjectNode { get; set; }
    public NodeForHyperLinkEdit DocumentationNode { get; set; }

    /// <summary>
    /// Returns null for a null class string instead of calling StringToType.
    /// </summary>
    public SharedDatabaseClassEnum.DatabaseClass? ObjectDocumentationClassEnum => ObjectDocumentationClass != null ? SharedDatabaseClassEnum.StringToType(ObjectDocumentationClass, true) : null;
    /// <summary>
    /// Computed on every read, like the other enum properties here, so changing the underlying
    /// strings after Initialize changes these values but not the nodes already built.
    /// </summary>
    public SharedObjectTypeEnum.ObjectType? ObjectDocumentationObjectTypeEnum => SharedDatabaseClassEnum.GetDatabaseClassObjectType(ObjectDocumentationClassEnum);
    public SharedObjectTypeEnum.ObjectType? ObjectObjectTypeEnum => SharedObjectTypeEnum.StringToType(ObjectType);
    public SharedDatabaseTypeEnum.DatabaseType? ObjectDocumentationDatabaseType => SharedDatabaseTypeEnum.StringToType(ObjectDocumentationType);
    public string ElementObjectType => ElementType;
}
