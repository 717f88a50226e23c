/*
 * Holds an object, or one element inside it, that a glossary term can be linked to, filled column
 * by column from a reader row. When ElementId is set, the Current properties and Id describe the
 * element; otherwise they describe the object. Display names are built in layers: name with title,
 * then schema prefix, then the element appended after a dot. ContextShowSchema is not read from
 * the row, so schema prefixes appear only after other code sets it.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class LinkableObject : IInitializable
    {
        public int ObjectId { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectStatus { get; set; }
        public int? ElementId { get; set; }
        public string ElementName { get; set; }
        public string ElementTitle { get; set; }
        public string ElementType { get; set; }
        public string ElementSubtype { get; set; }
        public string ElementSource { get; set; }
        public string ElementStatus { get; set; }
        public string ElementPath { get; set; }
        public string ElementFullNameFormatted => GetFullNameFormatted(ElementPath, ElementName);

        public bool ContextShowSchema { get; set; }
        public bool ContextShowSchemaEffective => ContextShowSchema;

        public string CurrentType => ElementId != null ? ElementType : ObjectType;
        public string CurrentSubtype => ElementId != null ? ElementSubtype : ObjectSubtype;
        public string CurrentSource => ElementId != null ? ElementSource : ObjectSource;
        public string CurrentStatus => ElementId != null ? ElementStatus : ObjectStatus;

        public string ObjectNameWithTitle => !string.IsNullOrEmpty(ObjectTitle) ? ObjectName + " (" + ObjectTitle + ")" : ObjectName;
        public string ObjectNameWithSchema => !string.IsNullOrEmpty(ObjectSchema) && ContextShowSchemaEffective ? ObjectSchema + "." + ObjectName : ObjectName;
        public string ObjectNameWithSchemaAndTitle => !string.IsNullOrEmpty(ObjectSchema) && ContextShowSchemaEffective ? ObjectSchema + "." + ObjectNameWithTitle : ObjectNameWithTitle;
        public string ElementNameWithTitle => !string.IsNullOrEmpty(ElementTitle) ? ElementName + " (" + ElementTitle + ")" : ElementName;
        public string ElementFullNameFormattedWithTitle => !string.IsNullOrEmpty(ElementTitle) ? ElementFullNameFormatted + " (" + ElementTitle + ")" : ElementFullNameFormatted;
        /// <summary>
        /// Example with schema dbo, object Orders titled Sales, element Id, and schema shown: with
        /// the element this gives dbo.Orders.Id; without one it gives dbo.Orders (Sales). The test
        /// is on ElementNameWithTitle, not ElementId, so a row whose element name and title are
        /// both empty falls back to the object form.
        /// </summary>
        public string ObjectFullName => !string.IsNullOrEmpty(ElementNameWithTitle) ? ObjectNameWithSchema + "." + ElementNameWithTitle : ObjectNameWithSchemaAndTitle ?? "";
        /// <summary>
        /// Same layout as ObjectFullName, but the element part carries the greyed path markup and
        /// its title follows the whole path; when element name and path are both empty,
        /// GetFullNameFormatted yields an empty string and the object form is used.
        /// </summary>
        public string ObjectFullNameFormatted => !string.IsNullOrEmpty(ElementFullNameFormattedWithTitle) ? ObjectNameWithSchema + "." + ElementFullNameFormattedWithTitle : ObjectNameWithSchemaAndTitle ?? "";

        /// <summary>
        /// The element id takes precedence, so two elements of one object get different ids while
        /// the object itself reports ObjectId.
        /// </summary>
        public int CurrentId => ElementId ?? ObjectId;

        public int Id => CurrentId;

        public string DisplayName => ObjectFullName;
        public string DisplayNameFormatted => ObjectFullNameFormatted;


        public virtual void Initialize(DbDataReader dataRow)
        {
            ObjectId = dataRow.Field<int>("object_id");
            ObjectSchema = dataRow.Field<string>("object_schema");
            ObjectName = dataRow.Field<string>("object_name");
            ObjectTitle = dataRow.Field<string>("object_title");
            ObjectType = dataRow.Field<string>("object_type");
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
            ElementPath = dataRow.Field<string>("element_path");
        }

        /// <summary>
        /// Wraps the path and a dot in a grey color tag ahead of the name; for path addr and name
        /// city this returns &lt;color=150,150,150&gt;addr.&lt;/color&gt;city, and an empty or null
        /// path returns the name alone.
        /// </summary>
        public static string GetFullNameFormatted(string path, string name)
        {
            return (string.IsNullOrEmpty(path) ? string.Empty : "<color=150,150,150>" + path + ".</color>") + name;
        }
    }
}
