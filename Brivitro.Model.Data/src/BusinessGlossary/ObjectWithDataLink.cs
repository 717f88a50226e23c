/*
 * Describes one documented object, or one element inside it, together with its data link mapping
 * and term, loaded from a reader row by Initialize. Schema visibility is resolved from two
 * documentations, the object's and the term's, and feeds every composed name. Naming properties
 * stack: name with title, optional schema prefix, element with grey path markup, then the
 * documentation title in front. Icon and status properties pick object or element values, and
 * IsSameObjectAndElement identifies a row by object id plus element id.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class ObjectWithDataLink : IInitializable, IGoTo
    {
        // Go-to navigation: the object's documentation is its container.
        public int? ContainerId => ObjectDocumentationId;
        public string ContainerClass => null;
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSource { get; set; }
        public string ElementSource { get; set; }
        public string ObjectStatus { get; set; }
        public string ElementStatus { get; set; }
        public string ElementType { get; set; }
        public string ElementSubtype { get; set; }
        public string ElementDataType { get; set; }
        public string ElementDataLength { get; set; }
        public int ObjectDocumentationId { get; set; }
        public string ObjectDocumentationName { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }
        public bool? ObjectDocumentationShowSchemaOverride { get; set; }
        public int ObjectId { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectDescriprion { get; set; }
        public int? ElementId { get; set; }
        public string ElementName { get; set; }
        public string ElementTitle { get; set; }
        public string ElementPath { get; set; }
        public string ElementDescription { get; set; }
        public int? MappingId { get; set; }
        public int? TermId { get; set; }
        public bool? TermDocumentationShowSchema { get; set; }
        public bool? TermDocumentationShowSchemaOverride { get; set; }

        /// <summary>
        /// An override of true or false decides on its own; only a null override falls back to the
        /// base flag, and a null base flag counts as false. Example: override null with flag true
        /// gives true; override false with flag true gives false.
        /// </summary>
        public bool ObjectDocumentationShowSchemaEffective => ObjectDocumentationShowSchemaOverride == true || (ObjectDocumentationShowSchemaOverride == null && ObjectDocumentationShowSchema == true);
        /// <summary>
        /// Initialize does not read the term documentation settings, so unless other code sets them
        /// they stay null and this evaluates to false.
        /// </summary>
        public bool TermDocumentationShowSchemaEffective => TermDocumentationShowSchemaOverride == true || (TermDocumentationShowSchemaOverride == null && TermDocumentationShowSchema == true);
        /// <summary>
        /// The schema is shown when either documentation asks for it.
        /// </summary>
        public bool ShowSchemaEffective => ObjectDocumentationShowSchemaEffective || TermDocumentationShowSchemaEffective;

        public string ObjectNameWithTitle => !string.IsNullOrEmpty(ObjectTitle) ? ObjectName + " (" + ObjectTitle + ")" : ObjectName;
        public string ObjectNameWithSchema => !string.IsNullOrEmpty(ObjectSchema) && ShowSchemaEffective ? ObjectSchema + "." + ObjectName : ObjectName;
        public string ObjectNameWithSchemaAndTitle => !string.IsNullOrEmpty(ObjectSchema) && ShowSchemaEffective ? ObjectSchema + "." + ObjectNameWithTitle : ObjectNameWithTitle;

        /// <summary>
        /// Null whenever ElementId is null, even if an element name was read, which makes the
        /// full-name properties below fall back to the object form.
        /// </summary>
        public string ElementNameWithTitle => ElementId != null
                        ? (!string.IsNullOrEmpty(ElementTitle) ? ElementName + " (" + ElementTitle + ")" : ElementName)
                        : null;

        public string ElementNameWithTitleAndPath => !string.IsNullOrEmpty(ElementPath) ? "<color=150,150,150>" + ElementPath + ".</color>" + ElementNameWithTitle : ElementNameWithTitle;

        /// <summary>
        /// Example with documentation title Sales, object Orders, schema dbo shown, and element Id
        /// without a path: Sales.dbo.Orders.Id; with no element it is Sales.dbo.Orders plus any
        /// title in parentheses.
        /// </summary>
        public string ObjectFullNameWithDocumentation => !string.IsNullOrEmpty(ElementNameWithTitle) ? ObjectDocumentationTitle + "." + ObjectNameWithSchema + "." + ElementNameWithTitleAndPath : ObjectDocumentationTitle + "." + ObjectNameWithSchemaAndTitle;
        public string FullName => !string.IsNullOrEmpty(ElementNameWithTitle) ? ObjectNameWithSchema + "." + ElementNameWithTitle : (ObjectNameWithSchemaAndTitle ?? "");
        /// <summary>
        /// Greys out the whole object prefix, including the trailing dot, so only the element part
        /// stays in normal color.
        /// </summary>
        public string FullNameFormatted => !string.IsNullOrEmpty(ElementNameWithTitle) ? "<color=150,150,150>" + ObjectNameWithSchema + ".</color>" + ElementNameWithTitleAndPath : (ObjectNameWithSchemaAndTitle ?? "");
        /// <summary>
        /// Example: type varchar with length 50 gives varchar(50); a null length leaves the type
        /// alone.
        /// </summary>
        public string ElementFullDataType => ElementDataLength != null ? ElementDataType + "(" + ElementDataLength + ")" : ElementDataType;
        public int? DocumentationId => ObjectDocumentationId;
        public string Description => ElementId != null ? ElementDescription : ObjectDescriprion;
        /// <summary>
        /// CRLF is replaced first so each Windows line break becomes one space rather than two.
        /// </summary>
        public string DescriptionFlattened => Description?.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");

        /// <summary>
        /// Elements typed STRUCTURE take the object's icon type, subtype and source; other rows use
        /// the element values as read.
        /// </summary>
        public string TypeForIcon => ElementType == "STRUCTURE" ? ObjectType : ElementType;
        public string SubtypeForIcon => ElementType == "STRUCTURE" ? ObjectSubtype : ElementSubtype;
        public string SourceForIcon => ElementType == "STRUCTURE" ? ObjectSource : ElementSource;
        /// <summary>
        /// Status follows ElementId instead of the STRUCTURE test used by the icon properties
        /// above.
        /// </summary>
        public string StatusForIcon => ElementId != null ? ElementStatus : ObjectStatus;


        public virtual void Initialize(DbDataReader dataRow)
        {
            ObjectType = dataRow.Field<string>("object_type");
            ObjectSubtype = dataRow.Field<string>("object_subtype");
            ObjectSource = dataRow.Field<string>("object_source");
            ElementSource = dataRow.Field<string>("element_source");
            ObjectStatus = dataRow.Field<string>("object_status");
            ElementStatus = dataRow.Field<string>("element_status");
            ElementType = dataRow.Field<string>("element_type");
            ElementSubtype = dataRow.Field<string>("element_subtype");
            ElementDataType = dataRow.Field<string>("element_data_type");
            ElementDataLength = dataRow.Field<string>("element_data_length");
            ObjectDocumentationId = dataRow.Field<int>("object_documentation_id");
            ObjectDocumentationName = dataRow.Field<string>("object_documentation_name");
            ObjectDocumentationTitle = dataRow.Field<string>("object_documentation_title");
            ObjectDocumentationShowSchema = dataRow.Field<bool?>("object_documentation_show_schema");
            ObjectDocumentationShowSchemaOverride = dataRow.Field<bool?>("object_documentation_show_schema_override");
            ObjectId = dataRow.Field<int>("object_id");
            ObjectSchema = dataRow.Field<string>("object_schema");
            ObjectName = dataRow.Field<string>("object_name");
            ObjectTitle = dataRow.Field<string>("object_title");
            ObjectDescriprion = dataRow.Field<string>("object_description");
            ElementId = dataRow.Field<int?>("element_id");
            ElementName = dataRow.Field<string>("element_name");
            ElementTitle = dataRow.Field<string>("element_title");
            ElementDescription = dataRow.Field<string>("element_description");
            MappingId = dataRow.Field<int?>("mapping_id");
            TermId = dataRow.Field<int?>("term_id");
            ElementPath = dataRow.Field<string>("element_path");
        }

        /// <summary>
        /// Two object-level rows with null ElementId on both sides compare equal, since lifted
        /// equality treats two nulls as equal; other must not be null.
        /// </summary>
        public bool IsSameObjectAndElement(ObjectWithDataLink other)
        {
            return ObjectId == other.ObjectId && ElementId == other.ElementId;
        }
    }
}
