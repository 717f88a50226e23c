/*
 * Maps rows from a DbDataReader into business glossary models: a glossary term, and a link from a
 * term to a documented object or to an element inside one. BusinessGlossaryObject copies one term
 * row, then hands the same row to its CustomFieldsData base. DataLinkObject fills both its own
 * properties and the link identity fields it inherits from DataLinkObjectBase from one row. Its
 * computed properties then build display names from documentation title, schema, object name,
 * element path and titles. Whether the schema is prefixed depends on nullable show-schema flags,
 * where an override beats the documentation setting and a context flag can force the schema on.
 */
using System;
using System.Data.Common;
using System.Linq;
using Brivitro.Model.Data.BusinessGlossary.Interfaces;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Helpers.Extensions;
using Brivitro.Shared.Tools.ERD;
using Brivitro.Shared.Enums;
using Brivitro.Model.Data.Common.CustomFields;

namespace Brivitro.Model.Data.BusinessGlossary
{
    public class BusinessGlossaryObject : CustomFieldsData, IInitializable, IBasicDataExtended, INameSource
    {
        public int? DocumentationId { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public string DescriptionSearch { get; set; }
        public string Guid { get; set; }
        public string DescriptionPlain { get; set; }

        /// <summary>
        /// The explicit interface members expose DocumentationId as the id and Title as both name
        /// and title; NameFormatted is read through the INameSource view of this object, and Source
        /// is null.
        /// </summary>
        int? IBasicData.Id { get => this.DocumentationId; }
        string IName.Name { get => this.Title; }
        string ITitle.Title { get => this.Title; }
        string INameSource.Source { get => null; }
        string IBasicDataExtended.NameFormatted { get => ((INameSource)this).Name; }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// documentation_id is read as a non-nullable int even though the property is nullable. The
        /// base class reads its own columns from the same row last.
        /// </summary>
        public override void Initialize(DbDataReader dataRow)
        {
            this.DocumentationId = dataRow.Field<int>("documentation_id");
            this.Title = dataRow.Field<string>("title");
            this.Description = dataRow.Field<string>("description");
            this.CreationDate = dataRow.Field<DateTime>("creation_date");
            this.CreatedBy = dataRow.Field<string>("created_by");
            this.LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            this.ModifiedBy = dataRow.Field<string>("modified_by");
            this.DescriptionSearch = dataRow.Field<string>("description_search");
            this.Guid = dataRow.Field<string>("guid");
            this.DescriptionPlain = dataRow.Field<string>("description_plain");
            base.Initialize(dataRow);
        }
    }
    public class DataLinkObject : DataLinkObjectBase, IInitializable, IBasicDataExtended, IGoTo, Common.Interfaces.IBasicIdentification
    {
        // Go-to navigation: the linked object's documentation is its container.
        public int? ContainerId => ObjectDocumentationId;
        /// <summary>
        /// No container class is given; only ContainerId identifies where navigation goes.
        /// </summary>
        public string ContainerClass => null;
        public int? TermIconId { get; set; }
        public int ObjectDocumentationId { get; set; }
        public string ObjectDocumentationName { get; set; }
        public string ObjectDocumentationHost { get; set; }
        public string ObjectDocumentationTitle { get; set; }
        public bool? ObjectDocumentationShowSchema { get; set; }
        public bool? ObjectDocumentationShowSchemaOverride { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectTitle { get; set; }
        public string ObjectSubtype { get; set; }
        public string ObjectSource { get; set; }
        public string ObjectStatus { get; set; }
        public string ElementName { get; set; }
        public string ElementPath { get; set; }
        public string ElementFullNameFormatted { get => ColumnNames.GetFullNameFormatted(ElementPath, ElementName); }
        public string ElementFullNameWithTitleFormatted
        {
            // The element title is joined to the element name in parentheses before ColumnNames
            // combines it with the path, e.g. name "id" and title "Key" pass "id (Key)".
            get =>
            !string.IsNullOrEmpty(this.ElementTitle) 
            ? ColumnNames.GetFullNameFormatted(ElementPath, ElementName + " (" + this.ElementTitle + ")")
            : ColumnNames.GetFullNameFormatted(ElementPath, ElementName);
        }


        public string ElementFullName { get => ColumnNames.GetFullName(ElementPath, ElementName); }

        public string ElementFullNameWithTitle
        {
            get =>
            !string.IsNullOrEmpty(this.ElementTitle) 
            ? ColumnNames.GetFullName(ElementPath, ElementName + " (" + this.ElementTitle + ")")
            : ColumnNames.GetFullName(ElementPath, ElementName);
        }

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
        /// An override of true always shows the schema, and a null override falls back to the
        /// documentation setting. An override of false hides it unless ContextShowSchema is set;
        /// e.g. override false, setting true and context false give false.
        /// </summary>
        public bool ObjectDocumentationShowSchemaEffective =>
            this.ObjectDocumentationShowSchemaOverride == true
            || (this.ObjectDocumentationShowSchemaOverride == null && this.ObjectDocumentationShowSchema == true)
            || this.ContextShowSchemaEffective;
        /// <summary>
        /// The schema is shown if the object documentation's effective flag, the term
        /// documentation's effective flag or the context flag is true.
        /// </summary>
        public bool ShowShema => this.ObjectDocumentationShowSchemaEffective || this.TermDocumentationShowSchemaEffective || this.ContextShowSchemaEffective;
        /// <summary>
        /// The schema is returned only when the term documentation's effective flag is set;
        /// otherwise this is null.
        /// </summary>
        public string ObjectSchemaShowSchema => !this.TermDocumentationShowSchemaEffective ? null : ObjectSchema;
        public string ObjectNameWithTitle
        {
            // e.g. "Orders" with title "Customer orders" gives "Orders (Customer orders)"; an
            // empty title gives just the name.
            get =>
            !string.IsNullOrEmpty(ObjectTitle)
            ? ObjectName + " (" + ObjectTitle + ")"
            : ObjectName;
        }

        public string ObjectNameWithSchema
        {
            // The schema prefix needs both a non-empty schema and ShowShema, e.g. "dbo.Orders".
            get =>
            !string.IsNullOrEmpty(ObjectSchema) && this.ShowShema
            ? ObjectSchema + "." + ObjectName
            : ObjectName;
        }

        public string ObjectNameWithSchemaAndTitle
        {
            get =>
            !string.IsNullOrEmpty(ObjectSchema) && this.ShowShema
            ? ObjectSchema + "." + this.ObjectNameWithTitle
            : this.ObjectNameWithTitle;
        }

        public string ElementNameWithTitle
        {
            get =>
            !string.IsNullOrEmpty(ElementTitle)
            ? ElementName + " (" + ElementTitle + ")"
            : ElementName;
        }

        public string ElementNameWithTitleAndPath
        {
            // Unlike the ElementFullName properties, the path is joined with a plain dot here,
            // e.g. "address.city (City)".
            get =>
            !string.IsNullOrEmpty(ElementPath)
                ? ElementPath + "." + this.ElementNameWithTitle
                : ElementNameWithTitle;
        }

        public string ObjectFullNameWithDocumentation
        {
            // With an element part, the object title is left out and the element carries its own
            // title, e.g. "Sales.dbo.Orders.id (Key)". Without one it gives "Sales.dbo.Orders
            // (Customer orders)".
            get =>
            !string.IsNullOrEmpty(ElementNameWithTitle)
            ? this.ObjectDocumentationTitle + "." + this.ObjectNameWithSchema + "." + this.ElementNameWithTitle
            : this.ObjectDocumentationTitle + "." + this.ObjectNameWithSchemaAndTitle;
        }

        /// <summary>
        /// FullName also backs ITitle.Title. When ObjectName is null and there is no title or shown
        /// schema, the fallback is the empty string.
        /// </summary>
        public string FullName => !string.IsNullOrEmpty(this.ElementNameWithTitleAndPath)
        ? ObjectNameWithSchema + "." + ElementNameWithTitleAndPath
        : ObjectNameWithSchemaAndTitle ?? "";

        /// <summary>
        /// The ForObject variants decide the schema prefix from the object documentation's
        /// effective flag alone, ignoring the term documentation's flag.
        /// </summary>
        public string ObjectNameWithSchemaForObject =>
            !string.IsNullOrEmpty(ObjectSchema) && this.ObjectDocumentationShowSchemaEffective
            ? ObjectSchema + "." + ObjectName
            : ObjectName;

        public string ObjectNameWithSchemaAndTitleForObject =>
            !string.IsNullOrEmpty(ObjectSchema) && ObjectDocumentationShowSchemaEffective
            ? ObjectSchema + "." + this.ObjectNameWithTitle
            : this.ObjectNameWithTitle;

        /// <summary>
        /// These three variants differ only in the element part: the plain name with title,
        /// ColumnNames.GetFullName with the path, or its formatted form.
        /// </summary>
        public string FullNameWithTitleForObject => !string.IsNullOrEmpty(this.ElementNameWithTitle)
        ? ObjectNameWithSchemaForObject + "." + ElementNameWithTitle
        : ObjectNameWithSchemaAndTitleForObject ?? "";

        public string FullNameForObject => !string.IsNullOrEmpty(this.ElementNameWithTitle)
        ? ObjectNameWithSchemaForObject + "." + ElementFullNameWithTitle
        : ObjectNameWithSchemaAndTitleForObject ?? "";

        public string FullNameForObjectFormatted => !string.IsNullOrEmpty(this.ElementNameWithTitle)
        ? ObjectNameWithSchemaForObject + "." + ElementFullNameWithTitleFormatted
        : ObjectNameWithSchemaAndTitleForObject ?? "";

        /// <summary>
        /// This is the linked object's documentation id, not the term's.
        /// </summary>
        public int? DocumentationId => this.ObjectDocumentationId;

        public bool ContextShowSchema { get; set; }
        public bool ContextShowSchemaEffective => this.ContextShowSchema;
        /// <summary>
        /// The link is identified by MappingId. IName.Name reads Title through the IBasicData
        /// interface, and ITitle.Title maps to FullName.
        /// </summary>
        int? IBasicData.Id { get => this.MappingId; }
        string IName.Name { get => ((IBasicData)this).Title; }
        string ITitle.Title { get => this.FullName; }
        string INameSource.Source { get => null; }
        string IBasicDataExtended.NameFormatted
        {
            get { return ((INameSource)this).Name; }
        }
        string IBasicIdentification.Name => ((INameSource)this).Name;

        /// <summary>
        /// A non-null ElementId means the link targets an element, so the icon properties use the
        /// element's type, subtype, source and status; otherwise they use the object's.
        /// </summary>
        public string TypeForIcon => ElementId != null ? ElementType : ObjectType;

        public string SubtypeForIcon => ElementId != null ? ElementSubtype : ObjectSubtype;

        public string SourceForIcon => ElementId != null ? ElementSource : ObjectSource;

        public string StatusForIcon => ElementId != null ? ElementStatus : ObjectStatus;
        /// <summary>
        /// "\r\n" is replaced first so a Windows line break becomes one space rather than two; a
        /// null description stays null.
        /// </summary>
        public string DescriptionPlainWithoutNewLines => this.TermDescriptionPlain
                ?.Replace("\r\n", " ")
                ?.Replace("\r", " ")
                ?.Replace("\n", " ");
        public string ShortDescriptionFormatted => CreateShortDescriptionFormatted(
                type: TermType,
                title: TermTitle,
                description: this.DescriptionPlainWithoutNewLines);

        /// <summary>
        /// Fills both this class and the DataLinkObjectBase fields from one row. Only term_icon_id,
        /// element_id, source_id and the show-schema flags are read as nullable; the other id
        /// columns are read as int.
        /// </summary>
        public virtual void Initialize(DbDataReader dataRow)
        {
            this.MappingId = dataRow.Field<int>("mapping_id");
            this.LinkedObjectType = dataRow.Field<string>("linked_object_type");
            this.TermDocumentationId = dataRow.Field<int>("term_documentation_id");
            this.TermDocumentationTitle = dataRow.Field<string>("term_documentation_title");
            this.TermDocumentationShowSchema = dataRow.Field<bool?>("term_show_schema");
            this.TermDocumentationShowSchemaOverride = dataRow.Field<bool?>("term_show_schema_override");
            this.TermId = dataRow.Field<int>("term_id");
            this.TermType = dataRow.Field<string>("term_type");
            this.TermIconId = dataRow.Field<int?>("term_icon_id");
            this.TermTitle = dataRow.Field<string>("term_title");
            this.TermDescriptionPlain = dataRow.Field<string>("term_description_plain");
            this.ObjectDocumentationId = dataRow.Field<int>("object_documentation_id");
            this.ObjectDocumentationName = dataRow.Field<string>("object_documentation_name");
            this.ObjectDocumentationHost = dataRow.Field<string>("object_documentation_host");
            this.ObjectDocumentationTitle = dataRow.Field<string>("object_documentation_title");
            this.ObjectDocumentationShowSchema = dataRow.Field<bool?>("object_documentation_show_schema");
            this.ObjectDocumentationShowSchemaOverride = dataRow.Field<bool?>("object_documentation_show_schema_override");
            this.ObjectType = dataRow.Field<string>("object_type");
            this.ObjectId = dataRow.Field<int>("object_id");
            this.ObjectSchema = dataRow.Field<string>("object_schema");
            this.ObjectName = dataRow.Field<string>("object_name");
            this.ObjectTitle = dataRow.Field<string>("object_title");
            this.ObjectSubtype = dataRow.Field<string>("object_subtype");
            this.ObjectSource = dataRow.Field<string>("object_source");
            this.ObjectStatus = dataRow.Field<string>("object_status");
            this.ElementId = dataRow.Field<int?>("element_id");
            this.ElementName = dataRow.Field<string>("element_name");
            this.ElementPath = dataRow.Field<string>("element_path");
            this.ElementTitle = dataRow.Field<string>("element_title");
            this.ElementType = dataRow.Field<string>("element_type");
            this.ElementSubtype = dataRow.Field<string>("element_subtype");
            this.ElementSource = dataRow.Field<string>("element_source");
            this.ElementStatus = dataRow.Field<string>("element_status");
            this.CreationDate = dataRow.Field<DateTime>("creation_date");
            this.CreatedBy = dataRow.Field<string>("created_by");
            this.LastModificationDate = dataRow.Field<DateTime>("last_modification_date");
            this.ModifiedBy = dataRow.Field<string>("modified_by");
            this.SourceId = dataRow.Field<int?>("source_id");
        }

        /// <summary>
        /// The type and title are bolded, and a description longer than visibleTextLength is cut to
        /// that many characters plus "...". E.g. a 150-character description with the default 100
        /// gives the first 100 characters followed by "...". A description of exactly 100
        /// characters is kept whole, and an empty or null one drops the colon part.
        /// </summary>
        public static string CreateShortDescriptionFormatted(string type, string title, string description, int visibleTextLength = 100) => string.IsNullOrEmpty(description)
                ? "<b>" + type + " " + title + "</b>"
                : "<b>" + type + " " + title + "</b>" + ": "
                + (description.Length > visibleTextLength == true ? (new string(description.Take(visibleTextLength).ToArray()) + "...") : description);

    }

    /// <summary>
    /// Carries the identity of a term link: the term, its documentation, the target object and an
    /// optional element inside it.
    /// </summary>
    public class DataLinkObjectBase : ILinkedObject, ILinkDefined
    {
        public int? MappingId { get; set; }
        public string LinkedObjectType { get; set; }
        public int TermDocumentationId { get; set; }
        public string TermDocumentationTitle { get; set; }
        public bool? TermDocumentationShowSchema { get; set; }
        public bool? TermDocumentationShowSchemaOverride { get; set; }
        public int? TermId { get; set; }
        public string TermType { get; set; }
        public string TermTitle { get; set; }
        public string TermDescriptionPlain { get; set; }
        public string ObjectType { get; set; }
        public int ObjectId { get; set; }
        public int? ElementId { get; set; }

        /// <summary>
        /// This uses the same override-over-setting rule as the object documentation flag, but with
        /// no context flag.
        /// </summary>
        public bool TermDocumentationShowSchemaEffective =>
            TermDocumentationShowSchemaOverride == true
            || (TermDocumentationShowSchemaOverride == null && TermDocumentationShowSchema == true);

        public DataLinkObjectBase()
        {
        }

        /// <summary>
        /// Sets only the link identity; MappingId and every title and flag stay unset until
        /// assigned.
        /// </summary>
        public DataLinkObjectBase(
            int termId,
            string objectType,
            int objectId,
            int? elementId) : this()
        {
            this.TermId = termId;
            this.ObjectType = objectType;
            this.ObjectId = objectId;
            this.ElementId = elementId;
        }
    }
}
