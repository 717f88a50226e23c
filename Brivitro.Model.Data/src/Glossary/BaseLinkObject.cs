/*
 * Holds one glossary link to a database object and, optionally, one element inside it, and builds
 * display names from those raw string fields. Each name property is computed on every read from
 * the fields below, so changing a field changes every name at once. Schema prefixes depend on
 * ShowSchemaEffective, which is virtual so subclasses can add more sources. The Current*
 * properties choose between the object and element fields, depending on whether an element id is
 * present.
 */
using Brivitro.Shared.Enums;
using Brivitro.Shared.Tools.ERD;
using System.Xml.Serialization;

namespace Brivitro.Model.Data.Glossary
{
    public class BaseLinkObject
    {
        /// <summary>
        /// Parsed from the ObjectType string on every read.
        /// </summary>
        public SharedObjectTypeEnum.ObjectType? ObjectTypeEnum => SharedObjectTypeEnum.StringToType(this.ObjectType);
        /// <summary>
        /// Subtype parsing takes the parsed object type as input, so ObjectType must be set before
        /// this gives a meaningful result.
        /// </summary>
        public SharedObjectSubtypeEnum.ObjectSubtype ObjectSubtypeEnum => SharedObjectSubtypeEnum.StringToType(this.ObjectTypeEnum, this.ObjectSubtype);

        public int ObjectId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectStatus { get; set; }

        public int ObjectDocumentationId { get; set; }
        public string ObjectDocumentationName { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public string ObjectDocumentationType { get; set; }
        public string ObjectDocumentationClass { get; set; }

        /// <summary>
        /// The override flag, when set, decides on its own; the plain flag is consulted only when
        /// the override is null.
        /// </summary>
        public bool? ObjectDocumentationShowSchemaOverride { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }

        /// <summary>
        /// Null means the link targets the whole object rather than an element; ElementCondition
        /// and the Current* properties rely on this.
        /// </summary>
        public int? ElementId { get; set; }
        public string ElementName { get; set; }
        public string ElementPath { get; set; }
        public string ElementTitle { get; set; }
        public string ElementSubtype { get; set; }
        public string ElementType { get; set; }
        public string ElementSource { get; set; }
        public string ElementStatus { get; set; }

        public virtual bool ShowSchemaEffective => ObjectDocumentationShowSchemaEffective;
        /// <summary>
        /// An override of true always shows the schema and false always hides it; only a null
        /// override falls back to the plain flag. Example: override false with plain flag true
        /// gives false, and override null with plain flag null gives false.
        /// </summary>
        public virtual bool ObjectDocumentationShowSchemaEffective => ObjectDocumentationShowSchemaOverride == true || (ObjectDocumentationShowSchemaOverride == null && ObjectDocumentationShowSchema == true);
        public string ObjectNameWithTitle => !string.IsNullOrEmpty(ObjectTitle) ? ObjectName + " (" + ObjectTitle + ")" : ObjectName;
        /// <summary>
        /// The schema is prefixed only when it is non-empty and the effective flag is on, so
        /// "sales" and "Orders" give "sales.Orders" or just "Orders".
        /// </summary>
        public string ObjectNameWithSchema => !string.IsNullOrEmpty(ObjectSchema) && ShowSchemaEffective ? ObjectSchema + "." + ObjectName : ObjectName;
        public string ObjectNameWithSchemaAndTitle => !string.IsNullOrEmpty(ObjectSchema) && ShowSchemaEffective ? ObjectSchema + "." + ObjectNameWithTitle
                : ObjectNameWithTitle;

        public string ElementNameWithTitle => !string.IsNullOrEmpty(ElementTitle) ? ElementName + " (" + ElementTitle + ")" : ElementName;
        /// <summary>
        /// The element path goes before the name, so path "addr", name "zip" and title "Postal"
        /// give "addr.zip (Postal)".
        /// </summary>
        public string ElementNameWithTitleAndPath => !string.IsNullOrEmpty(ElementPath) ? ElementPath + "." + ElementNameWithTitle : ElementNameWithTitle;

        public string ElementNameWithPathFormatted => ColumnNames.GetFullNameFormatted(ElementPath, ElementName);
        public string ElementNameWithTitleAndPathFormatted => !string.IsNullOrEmpty(ElementTitle) ? ElementNameWithPathFormatted + " (" + ElementTitle + ")"
            : ElementNameWithPathFormatted;

        /// <summary>
        /// Because ?? binds tighter than ?:, the "" fallback applies only to the object-only
        /// branch. Example with schema shown: "sales.Orders.Id (Key)" when an element name exists,
        /// otherwise "sales.Orders (Order table)".
        /// </summary>
        public virtual string FullName => !string.IsNullOrEmpty(ElementNameWithTitle) ? ObjectNameWithSchema + "." + ElementNameWithTitle : ObjectNameWithSchemaAndTitle
            ?? "";

        public string FullNameWithPath => !string.IsNullOrEmpty(ElementNameWithTitleAndPath) ? ObjectNameWithSchema + "." + ElementNameWithTitleAndPath : ObjectNameWithSchemaAndTitle
            ?? "";

        /// <summary>
        /// Only the object prefix, dot included, goes through GetFormattedText; the element part is
        /// appended unchanged.
        /// </summary>
        public string FullNameFormatted => !string.IsNullOrEmpty(ElementNameWithTitle) ? ColumnNames.GetFormattedText(ObjectNameWithSchema + ".") + ElementNameWithTitle : ObjectNameWithSchemaAndTitle
            ?? "";

        public string FullNameWithPathFormatted => !string.IsNullOrEmpty(ElementNameWithTitleAndPathFormatted) ? ColumnNames.GetFormattedText(ObjectNameWithSchema + ".") + ElementNameWithTitleAndPathFormatted : ObjectNameWithSchemaAndTitle
            ?? "";

        public string FullNameWithPathFormattedAndObjectNotFormatted => !string.IsNullOrEmpty(ElementNameWithTitleAndPathFormatted) ? ObjectNameWithSchema + "." + ElementNameWithTitleAndPathFormatted : ObjectNameWithSchemaAndTitle
            ?? "";

        /// <summary>
        /// True when there is no element, which makes the Current* properties below return the
        /// object's fields.
        /// </summary>
        public bool ElementCondition => !ElementId.HasValue;
        public virtual string CurrentType => this.ElementCondition ? this.ObjectType : this.ElementType;
        public virtual string CurrentSubtype => this.ElementCondition ? this.ObjectSubtype : this.ElementSubtype;

        public virtual string CurrentSource => this.ElementCondition ? this.ObjectSource : this.ElementSource;
        public string CurrentStatus => this.ElementCondition ? this.ObjectStatus : this.ElementStatus;
    }
}
