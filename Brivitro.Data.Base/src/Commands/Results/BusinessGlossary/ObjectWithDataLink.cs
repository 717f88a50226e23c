/*
 * Describes a documented object or element together with its optional link to a glossary term,
 * loaded from a DataRow by the virtual Initialize that ObjectWithDataLinkExtended overrides.
 * MappingId and TermId stay null when the row has no link. The computed properties build plain and
 * color-tagged full names, a data type with its length, a flattened description and icon keys,
 * choosing between object and element values. IsSameObjectAndElement compares rows by object and
 * element identity only.
 */
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class ObjectWithDataLink : IInitializable, IGoTo
    {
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
        public int ObjectId { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectDescriprion { get; set; }
        public int? ElementId { get; set; }
        public string ElementName { get; set; }
        public string ElementTitle { get; set; }
        public string ElementDescription { get; set; }
        public int? MappingId { get; set; }
        public int? TermId { get; set; }

        public string ObjectNameWithTitle => string.IsNullOrEmpty(ObjectTitle) ?
            ObjectName :
            ObjectName + ' ' + "(" + ObjectTitle + ")";

        public string ObjectNameWithSchema => string.IsNullOrEmpty(ObjectSchema) ?
            ObjectName :
            ObjectSchema + "." + ObjectName;
        public string ObjectNameWithSchemaAndTitle => string.IsNullOrEmpty(ObjectSchema) ?
            ObjectNameWithTitle :
            ObjectSchema + "." + ObjectNameWithTitle;

        /// <summary>
        /// Unlike the other name properties, this returns null whenever ElementId is null. As a
        /// result, FullName and FullNameFormatted fall back to the object form even if the element
        /// name columns hold text.
        /// </summary>
        public string ElementNameWithTitle => !ElementId.HasValue ? null : string.IsNullOrEmpty(ElementTitle) ?
            ElementName :
            ElementName + ' ' + "(" + ElementTitle + ")";

        /// <summary>
        /// Take documentation "Sales", schema "dbo" and object "orders" titled "Orders". An object
        /// row gives "Sales.dbo.orders (Orders)", and element "id" gives "Sales.dbo.orders.id".
        /// </summary>
        public string ObjectFullNameWithDocumentation => string.IsNullOrEmpty(ElementNameWithTitle) ?
            ObjectDocumentationTitle + "." + ObjectNameWithSchemaAndTitle :
            ObjectDocumentationTitle + "." + ObjectNameWithSchema + "." + ElementNameWithTitle;
        public string FullName => string.IsNullOrEmpty(ElementNameWithTitle) ?
            $"{ObjectNameWithSchemaAndTitle}" :
            ObjectNameWithSchema + "."
            + ElementNameWithTitle;
        /// <summary>
        /// Name with formatting.
        /// </summary>
        /// <value>
        /// The full name formatted.
        /// </value>
        public string FullNameFormatted => string.IsNullOrEmpty(ElementNameWithTitle) ?
            $"{ObjectNameWithSchemaAndTitle}" :
            $"<color=150,150,150>{ObjectNameWithSchema}.</color>{ElementNameWithTitle}";
        /// <summary>
        /// Appends the length in parentheses unless it is null. "varchar" with "50" gives
        /// "varchar(50)", with null it gives "varchar", and with an empty string it gives
        /// "varchar()".
        /// </summary>
        public string ElementFullDataType => ElementDataLength == null ? ElementDataType : ElementDataType + string.Format("({0})", ElementDataLength);

        public int? DocumentationId => ObjectDocumentationId;
        /// <summary>
        /// ElementId picks ElementDescription for element rows and ObjectDescriprion for object
        /// rows. DescriptionFlattened below replaces "\r\n" before the single "\r" and "\n", so
        /// "a\r\nb" becomes "a b" rather than gaining two spaces.
        /// </summary>
        public string Description => ElementId == null ? ObjectDescriprion : ElementDescription;
        /// <summary>
        /// Removes breaking lines from object description.
        /// </summary>
        public string DescriptionFlattened => Description?.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
        /// <summary>
        /// Type, subtype and source are chosen by ElementType being exactly "OBJECT", a
        /// case-sensitive comparison, while status is chosen by ElementId being null.
        /// </summary>
        public string TypeForIcon => ElementType == "OBJECT" ? ObjectType : ElementType;
        public string SubtypeForIcon => ElementType == "OBJECT" ? ObjectSubtype : ElementSubtype;
        public string SourceForIcon => ElementType == "OBJECT" ? ObjectSource : ElementSource;
        public string StatusForIcon => ElementId == null ? ObjectStatus : ElementStatus;

        /// <summary>
        /// Field&lt;int&gt; throws on DBNull, so object_documentation_id and object_id must hold
        /// values. element_id, mapping_id and term_id are nullable, and every column named here
        /// must exist in the row.
        /// </summary>
        public virtual void Initialize(DataRow dataRow)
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
        }

        /// <summary>
        /// Matches rows for the same object and element regardless of link or term. Two null
        /// ElementIds compare equal, so two object-level rows of one object match, and other must
        /// not be null.
        /// </summary>
        public bool IsSameObjectAndElement(ObjectWithDataLink other)
        {
            return ObjectId == other.ObjectId && ElementId == other.ElementId;
        }
    }
}
