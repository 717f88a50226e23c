/*
 * Represents one link between a glossary term and a documented object or one of its elements,
 * loaded from a DataRow. Initialize copies the term, object and element columns, including members
 * declared on the base type such as MappingId, TermId, ObjectType and ElementId. The computed
 * properties then build display names, icon keys and a short bold-tagged term summary from those
 * values. They switch between object and element data on whether ElementId is null. Through
 * IBasicData the link is identified by MappingId and named by FullName.
 */
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System;
using System.Data;
using System.Linq;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
{
    public class DataLinkObject : DataLinkObjectBase, IInitializable, IBasicData, IGoTo
    {
        public int? TermIconId { get; set; }
        public int ObjectDocumentationId { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectStatus { get; set; }

        public string ElementName { get; set; }
        public string ElementTitle { get; set; }
        public string ElementType { get; set; }
        public string ElementSubtype { get; set; }
        public string ElementSource { get; set; }
        public string ElementStatus { get; set; }

        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }

        public int? SourceId { get; set; }

        /// <summary>
        /// Appends the title in parentheses when one is present. ObjectName "orders" with
        /// ObjectTitle "Customer orders" gives "orders (Customer orders)", and a null or empty
        /// title leaves just the name.
        /// </summary>
        public string ObjectNameWithTitle => string.IsNullOrEmpty(ObjectTitle) ?
            ObjectName :
            ObjectName + ' ' + "(" + ObjectTitle + ")";

        public string ObjectNameWithSchema => string.IsNullOrEmpty(ObjectSchema) ?
            ObjectName :
            ObjectSchema + "." + ObjectName;

        public string ObjectNameWithSchemaAndTitle => string.IsNullOrEmpty(ObjectSchema) ?
            ObjectNameWithTitle :
            ObjectSchema + "." + ObjectNameWithTitle;

        public string ElementNameWithTitle => string.IsNullOrEmpty(ElementTitle) ?
            ElementName :
            ElementName + ' ' + "(" + ElementTitle + ")";
        /// <summary>
        /// Element presence is judged by ElementNameWithTitle being empty, not by ElementId. Take
        /// documentation "Sales", schema "dbo" and object "orders" titled "Orders". With no element
        /// this gives "Sales.dbo.orders (Orders)", and with element "id" it gives
        /// "Sales.dbo.orders.id", dropping the object title.
        /// </summary>
        public string ObjectFullNameWithDocumentation => string.IsNullOrEmpty(ElementNameWithTitle) ?
           ObjectDocumentationTitle + "." + ObjectNameWithSchemaAndTitle :
           ObjectDocumentationTitle + "." + ObjectNameWithSchema + "." + ElementNameWithTitle;
        /// <summary>
        /// Has the same shape as the value above without the documentation prefix, and is what
        /// IBasicData.Title, Name and NameFormatted all end up returning.
        /// </summary>
        public string FullName => string.IsNullOrEmpty(ElementNameWithTitle) ?
            $"{ObjectNameWithSchemaAndTitle}" :
            ObjectNameWithSchema + "."
            + ElementNameWithTitle;
        public int? DocumentationId => ObjectDocumentationId;

        /// <summary>
        /// Reads the mapping id, so IBasicData consumers identify this row by the link itself
        /// rather than by the term or the object.
        /// </summary>
        int? IBasicData.Id
        {
            get { return MappingId; }
            set
            {
                if (value != null) MappingId = value.Value;
                throw new NotImplementedException();
            }
        }

        string IBasicData.Name
        {
            get { return ((IBasicData)this).Title; }
            set { ((IBasicData)this).Title = value; }
        }

        string IBasicData.Title
        {
            get { return FullName; }
            set { throw new NotImplementedException(); }
        }

        string IBasicData.Source
        {
            get { return null; }
            set { throw new NotImplementedException(); }
        }

        string IBasicData.NameFormatted => ((IBasicData)this).Name;

        /// <summary>
        /// When ElementId is null the row points at the object, so the object's icon values are
        /// used; otherwise the element's values are used.
        /// </summary>
        public string TypeForIcon => ElementId == null ? ObjectType : ElementType;
        public string SubtypeForIcon => ElementId == null ? ObjectSubtype : ElementSubtype;
        public string SourceForIcon => ElementId == null ? ObjectSource : ElementSource;
        public string StatusForIcon => ElementId == null ? ObjectStatus : ElementStatus;

        /// <summary>
        /// Removes breaking lines from term description.
        /// </summary>
        public string DescriptionPlainWithoutNewLines => TermDescriptionPlain?
            .Replace("\r\n", " ")
            ?.Replace("\r", " ")?
            .Replace("\n", " ");

        /// <summary>
        /// Wraps the term type and title in bold tags and appends at most 100 characters of the
        /// flattened description, through the static helper below.
        /// </summary>
        public string ShortDescriptionFormatted => CreateShortDescriptionFormatted(TermType, TermTitle,
           DescriptionPlainWithoutNewLines);

        public void Initialize(DataRow dataRow)
        {
            // Field<int> and Field<DateTime> throw on DBNull, so mapping_id,
            // term_documentation_id, term_id, object_documentation_id, object_id and both date
            // columns must hold values. term_icon_id, element_id and source_id are read as int?
            // and may be null.
            MappingId = dataRow.Field<int>("mapping_id");
            LinkedObjectType = dataRow.Field<string>("linked_object_type");
            TermDocumentationId = dataRow.Field<int>("term_documentation_id");
            TermDocumentationTitle = dataRow.Field<string>("term_documentation_title");
            TermId = dataRow.Field<int>("term_id");
            TermType = dataRow.Field<string>("term_type");
            TermIconId = dataRow.Field<int?>("term_icon_id");
            TermTitle = dataRow.Field<string>("term_title");
            TermDescriptionPlain = dataRow.Field<string>("term_description_plain");

            ObjectDocumentationId = dataRow.Field<int>("object_documentation_id");
            ObjectDocumentationTitle = dataRow.Field<string>("object_documentation_title");
            ObjectType = dataRow.Field<string>("object_type");
            ObjectId = dataRow.Field<int>("object_id");
            ObjectSchema = dataRow.Field<string>("object_schema");
            ObjectName = dataRow.Field<string>("object_name");
            ObjectTitle = dataRow.Field<string>("object_title");
            ObjectSubtype = dataRow.Field<string>("object_subtype");
            ObjectSource = dataRow.Field<string>("object_source");
            ObjectStatus = dataRow.Field<string>("object_status");

            ElementId = dataRow.Field<int?>("element_id");
            ElementName = dataRow.Field<string>("element_name");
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
        }

        /// <summary>
        /// Returns only "&lt;b&gt;type title&lt;/b&gt;" when description is null or empty.
        /// Otherwise the description is kept whole up to visibleTextLength characters, and longer
        /// text is cut to that many characters followed by "...". With the default of 100, a
        /// 150-character description shows its first 100 characters plus "...", while one of
        /// exactly 100 characters is shown whole.
        /// </summary>
        public static string CreateShortDescriptionFormatted(string type, string title, string description, int visibleTextLength = 100)
        {
            if (string.IsNullOrEmpty(description))
            {
                return $"<b>{type} {title}</b>";
            }
            else
            {
                return description.Length > visibleTextLength ?
                       $"<b>{type} {title}</b>: " + $"{ new string(description.Take(visibleTextLength).ToArray())}..." :
                       $"<b>{type} {title}</b>" + ": " + description;
            }

        }
    }
}
