/*
 * Represents one glossary term mapping read from a database row: the term, the documentation it
 * belongs to, and the linked object or element. Initialize fills every field from named reader
 * columns, and the computed names then combine schema-visibility flags from the object
 * documentation, the term documentation and the calling context. The explicitly implemented
 * interface members expose MappingId as the id and FullName, which includes the element path, as
 * the name and title. A static helper builds the short bold HTML summary that the term-oriented
 * subclass uses for tooltips.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Glossary.Interfaces;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;
using System;
using System.Data.Common;
using System.Linq;
using System.Text.Json.Serialization;
using ColumnNames = Brivitro.Shared.Tools.ERD.ColumnNames;

namespace Brivitro.Model.Data.Glossary;
public class DataLinkObject : BaseLinkObject, IInitializable, IBasicDataExtended, INameSource, IGoToExtended, IObjectIdAndType, IGlossaryMappingId, IBasicIdentification
{
    /// <summary>
    /// When true, this flag turns on schema display in both ShowSchemaEffective and
    /// ObjectDocumentationShowSchemaEffective, whatever the documentation flags say.
    /// </summary>
    public bool ContextShowSchema { get; set; }
    public int? MappingId { get; set; }
    public string LinkedObjectType { get; set; }
    public int TermDocumentationId { get; set; }
    public string TermDocumentationTitle { get; set; }
    public bool? TermDocumentationShowSchema { get; set; }
    public bool? TermDocumentationShowSchemaOverride { get; set; }
    public int? TermIconId { get; set; }
    public string TermType { get; set; }
    public int TermTypeSort { get; set; }
    public string TermTitle { get; set; }
    public string TermDescriptionPlain { get; set; }
    public int? TermId { get; set; }
    public string ObjectDocumentationHost { get; set; }
    /// <summary>
    /// Declared again here, so it hides the base property of the same name. Initialize assigns this
    /// one, and code that holds the object as a BaseLinkObject reads the base one instead.
    /// </summary>
    public string ObjectDocumentationType { get; set; }
    [JsonIgnore]
    public SharedDatabaseTypeEnum.DatabaseType? ObjectDocumentationTypeEnum => SharedDatabaseTypeEnum.StringToType(this.ObjectDocumentationType);
    public string ObjectDocumentationClass { get; set; }
    public SharedDatabaseClassEnum.DatabaseClass? ObjectDocumentationClassEnum => SharedDatabaseClassEnum.StringToType(this.ObjectDocumentationClass, true);
    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
    public DateTime LastModificationDate { get; set; }
    public string ModifiedBy { get; set; }
    public int? SourceId { get; set; }

    /// <summary>
    /// Uses the same override-then-fallback rule as the object documentation flags, applied to the
    /// term documentation.
    /// </summary>
    private bool TermDocumentationShowSchemaEffective => TermDocumentationShowSchemaOverride == true || TermDocumentationShowSchemaOverride == null && TermDocumentationShowSchema == true;

    /// <summary>
    /// Any one of three sources is enough to show the schema. Example: an object documentation
    /// override of false still shows the schema if the term documentation flag is effectively true.
    /// </summary>
    public override bool ShowSchemaEffective => base.ShowSchemaEffective
           || TermDocumentationShowSchemaEffective || ContextShowSchema;

    public override bool ObjectDocumentationShowSchemaEffective => base.ObjectDocumentationShowSchemaEffective || ContextShowSchema;

    /// <summary>
    /// Returns the schema only when the term documentation flag allows it; otherwise it returns
    /// null, and the object documentation and context flags are not consulted.
    /// </summary>
    public string ObjectSchemaShowSchema => TermDocumentationShowSchemaEffective ? ObjectSchema : null;

    public string ElementFullName => ColumnNames.GetFullName(ElementPath, ElementName);
    public string ElementFullNameWithTitle => !string.IsNullOrEmpty(ElementTitle) ? ColumnNames.GetFullName(ElementPath, ElementName + " (" + ElementTitle + ")")
        : ColumnNames.GetFullName(ElementPath, ElementName);

    /// <summary>
    /// Prefixes the documentation title, so a null title still yields a leading ".".
    /// </summary>
    public string ObjectFullNameWithDocumentation => !string.IsNullOrEmpty(ElementNameWithTitle) ? $"{ObjectDocumentationTitle}.{ObjectNameWithSchema}.{ElementNameWithTitle}"
            : ObjectDocumentationTitle + "." + ObjectNameWithSchemaAndTitle;

    /// <summary>
    /// Redirects the base FullName to the path-including variant, so inherited and virtual callers
    /// also get the element path.
    /// </summary>
    public override string FullName => FullNameWithPath;

    /// <summary>
    /// The ForObject variants test only the object documentation flags and the context flag, so the
    /// term documentation flag cannot add the schema here.
    /// </summary>
    public string ObjectNameWithSchemaForObject => !string.IsNullOrEmpty(ObjectSchema) && ObjectDocumentationShowSchemaEffective ? ObjectSchema + "." + ObjectName
        : ObjectName;

    public string ObjectNameWithSchemaAndTitleForObject => !string.IsNullOrEmpty(ObjectSchema) && ObjectDocumentationShowSchemaEffective ? ObjectSchema + "." + ObjectNameWithTitle
               : ObjectNameWithTitle;

    public string FullNameWithTitleForObject => !string.IsNullOrEmpty(ElementNameWithTitle) ? ObjectNameWithSchemaForObject + "." + ElementNameWithTitle
            : ObjectNameWithSchemaAndTitleForObject ?? "";

    /// <summary>
    /// The emptiness test uses ElementNameWithTitle, but the text comes from
    /// ElementFullNameWithTitle, which combines the path and name through ColumnNames.GetFullName.
    /// </summary>
    public string FullNameForObject => !string.IsNullOrEmpty(ElementNameWithTitle) ? ObjectNameWithSchemaForObject + "." + ElementFullNameWithTitle
            : ObjectNameWithSchemaAndTitleForObject ?? "";

    public string FullNameForObjectFormatted => !string.IsNullOrEmpty(ElementNameWithTitle) ? ObjectNameWithSchemaForObject + "." + ElementNameWithTitleAndPathFormatted
            : ObjectNameWithSchemaAndTitleForObject ?? "";

    public int? ContainerId => ObjectDocumentationId;
    /// <summary>
    /// The interface id is the mapping row id, not the object or term id.
    /// </summary>
    int? IBasicData.Id => MappingId;
    /// <summary>
    /// Name, Title and the explicit NameFormatted all lead back to FullName, which returns
    /// FullNameWithPath.
    /// </summary>
    public string Name => ((ITitle)this).Title;
    public string Title => FullName;
    string INameSource.Source => null;

    string IBasicDataExtended.NameFormatted => ((IName)this).Name;
    string IBasicIdentification.Name => ((IName)this).Name;
    public string Description { get; set; }
    string IGoTo.ContainerClass => ObjectDocumentationClass;
    string IGoToExtended.ElementObjectType => ElementType;

    /// <summary>
    /// Virtual so that subclasses can call this first and then build on the loaded fields. Every
    /// column listed here must be present in the reader's result.
    /// </summary>
    public virtual void Initialize(DbDataReader dataRow)
    {
        MappingId = dataRow.Field<int>("mapping_id");
        LinkedObjectType = dataRow.Field<string>("linked_object_type");

        TermDocumentationId = dataRow.Field<int>("term_documentation_id");
        TermDocumentationTitle = dataRow.Field<string>("term_documentation_title");
        TermDocumentationShowSchema = dataRow.Field<bool?>("term_show_schema");
        TermDocumentationShowSchemaOverride = dataRow.Field<bool?>("term_show_schema_override");
        // Read as a non-nullable int and then stored in the nullable property.
        TermId = dataRow.Field<int>("term_id");
        TermType = dataRow.Field<string>("term_type");
        TermTypeSort = dataRow.Field<int>("term_type_sort");
        TermIconId = dataRow.Field<int?>("term_icon_id");
        TermTitle = dataRow.Field<string>("term_title");
        TermDescriptionPlain = dataRow.Field<string>("term_description_plain");

        ObjectDocumentationId = dataRow.Field<int>("object_documentation_id");
        ObjectDocumentationName = dataRow.Field<string>("object_documentation_name");
        ObjectDocumentationHost = dataRow.Field<string>("object_documentation_host");
        ObjectDocumentationTitle = dataRow.Field<string>("object_documentation_title");
        ObjectDocumentationType = dataRow.Field<string>("object_documentation_type");
        ObjectDocumentationClass = dataRow.Field<string>("object_documentation_class");
        ObjectDocumentationShowSchema = dataRow.Field<bool?>("object_documentation_show_schema");
        ObjectDocumentationShowSchemaOverride = dataRow.Field<bool?>("object_documentation_show_schema_override");

        ObjectType = dataRow.Field<string>("object_type");
        ObjectId = dataRow.Field<int>("object_id");
        ObjectSchema = dataRow.Field<string>("object_schema");
        ObjectName = dataRow.Field<string>("object_name");
        ObjectTitle = dataRow.Field<string>("object_title");
        ObjectSubtype = dataRow.Field<string>("object_subtype");
        ObjectSource = dataRow.Field<string>("object_source");
        ObjectStatus = dataRow.Field<string>("object_status");

        // Read as nullable; a null element id makes this an object-level link.
        ElementId = dataRow.Field<int?>("element_id");
        ElementName = dataRow.Field<string>("element_name");
        ElementPath = dataRow.Field<string>("element_path");
        ElementTitle = dataRow.Field<string>("element_title");
        ElementType = dataRow.Field<string>("element_type");
        ElementSubtype = dataRow.Field<string>("element_subtype");
        ElementSource = dataRow.Field<string>("element_source");
        ElementStatus = dataRow.Field<string>("element_status");

        CreationDate = dataRow.Field<DateTime>("creation_date");
        CreatedBy = dataRow.Field<string>("created_by");
        LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
        ModifiedBy = dataRow.Field<string>("modified_by");

        SourceId = dataRow.Field<int?>("source_id");
        Description = dataRow.Field<string>("description");
    }

    /// <summary>
    /// Builds "&lt;b&gt;type title&lt;/b&gt;: description", with the type and its trailing space
    /// omitted when the type is empty. Descriptions longer than visibleTextLength are cut and end
    /// in "...". Example: a 150-character description with the default limit of 100 keeps 100
    /// characters plus "...", while a description of exactly 100 characters is kept whole.
    /// </summary>
    public static string CreateShortDescriptionFormatted(string type, string title, string description, int visibleTextLength = 100)
    {
        type = string.IsNullOrEmpty(type) ? string.Empty : type + " ";
        if (string.IsNullOrEmpty(description))
            return "<b>" + type + title + "</b>";
        else if (description.Length > visibleTextLength)
            return $"<b>{type}{title}</b>: {new string(description.Take(visibleTextLength).ToArray())}...";
        else
            return $"<b>{type}{title}</b>: {description}";
    }
}
