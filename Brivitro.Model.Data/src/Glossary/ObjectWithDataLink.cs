/*
 * Holds one link between a glossary term and a documented object or element, read from a single
 * database row. Initialize fills the object, element, documentation, mapping and term columns. The
 * derived properties choose between the element and object values, and the schema-display flag
 * merges the base setting with the term documentation's setting and its override. MappingId and
 * TermId stay null when the row has no value for them.
 */
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Glossary.Interfaces;

namespace Brivitro.Model.Data.Glossary
{
    public class ObjectWithDataLink : BaseLinkObject, IInitializable, IGoToExtended, IGlossaryMappingId, ILinkableBase
    {
        public int? MappingId { get; set; }

        public string ObjectDescription { get; set; }
        public string ElementDataType { get; set; }
        public string ElementDataLength { get; set; }
        public string ElementDescription { get; set; }

        public int? TermId { get; set; }
        public bool? TermDocumentationShowSchema { get; set; }
        public bool? TermDocumentationShowSchemaOverride { get; set; }
        public bool TermDocumentationShowSchemaEffective
        {
            get
            {
                // The override wins whenever it is set: true gives true, and false gives false.
                // Only when it is null does the plain setting apply, and a null setting counts as
                // false.
                return !TermDocumentationShowSchemaOverride.GetValueOrDefault()
                    ? (!TermDocumentationShowSchemaOverride.HasValue && TermDocumentationShowSchema.GetValueOrDefault())
                    : true;
            }
        }
        /// <summary>
        /// The schema is shown if either the base rule or the term documentation asks for it.
        /// </summary>
        public override bool ShowSchemaEffective => base.ShowSchemaEffective || TermDocumentationShowSchemaEffective;

        /// <summary>
        /// Example: type varchar with length 50 gives varchar(50); a null length gives varchar
        /// alone, with no empty brackets.
        /// </summary>
        public string ElementFullDataType => ElementDataLength == null ? ElementDataType : $"{ElementDataType}({ElementDataLength})";

        public int? ContainerId => ObjectDocumentationId;
        /// <summary>
        /// An element link shows the element's description, and an object-level link shows the
        /// object's description.
        /// </summary>
        public string Description => ElementId == null ? ObjectDescription : ElementDescription;
        /// <summary>
        /// CRLF is replaced before the single CR and LF so that a Windows line break becomes one
        /// space, not two: a\r\nb becomes a b. A null description stays null.
        /// </summary>
        public string DescriptionFlattened => Description?.Replace("\r\n", " ").Replace("\r", " ").Replace("\n", " ");
        string IGoTo.ContainerClass => null;

        string IGoToExtended.ElementObjectType => ElementType;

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

            // Read as non-nullable, so each row is expected to name the documentation that owns
            // the object; ContainerId exposes this value.
            ObjectDocumentationId = dataRow.Field<int>("object_documentation_id");
            ObjectDocumentationName = dataRow.Field<string>("object_documentation_name");
            ObjectDocumentationTitle = dataRow.Field<string>("object_documentation_title");
            ObjectDocumentationClass = dataRow.Field<string>("object_documentation_class");
            ObjectDocumentationType = dataRow.Field<string>("object_documentation_type");
            ObjectDocumentationShowSchema = dataRow.Field<bool?>("object_documentation_show_schema");
            ObjectDocumentationShowSchemaOverride = dataRow.Field<bool?>("object_documentation_show_schema_override");

            ObjectId = dataRow.Field<int>("object_id");
            ObjectSchema = dataRow.Field<string>("object_schema");
            ObjectName = dataRow.Field<string>("object_name");
            ObjectTitle = dataRow.Field<string>("object_title");
            ObjectDescription = dataRow.Field<string>("object_description");

            ElementId = dataRow.Field<int?>("element_id");
            ElementName = dataRow.Field<string>("element_name");
            ElementTitle = dataRow.Field<string>("element_title");
            ElementDescription = dataRow.Field<string>("element_description");

            MappingId = dataRow.Field<int?>("mapping_id");
            TermId = dataRow.Field<int?>("term_id");

            this.ElementPath = dataRow.Field<string>("element_path");
        }
    }
}
