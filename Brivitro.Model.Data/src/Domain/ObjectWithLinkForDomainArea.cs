/*
 * Fills an object's inherited data, its documentation fields and its optional link id from one
 * reader row, for listing objects that may be linked to a domain area.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Domain
{
    public class ObjectWithLinkForDomainArea : BaseObjectWithLink, IInitializable
    {
        public ObjectWithLinkForDomainArea() : base()
        {

        }

        /// <summary>
        /// Calls the base constructor first, so the inherited object is set up before Initialize
        /// copies the row into it.
        /// </summary>
        public ObjectWithLinkForDomainArea(System.Data.Common.DbDataReader dataRow)
            : base()
        {
            this.Initialize(dataRow);
        }

        public void Initialize(System.Data.Common.DbDataReader dataRow)
        {
            // Read as nullable, so an object without a link gets a null ObjectLinkId, which the
            // extended class treats as not linked.
            this.ObjectLinkId = dataRow.Field<int?>("object_link_id");
            this.ObjectType = dataRow.Field<string>("object_type");
            this.ObjectSubtype = dataRow.Field<string>("object_subtype");
            this.ObjectSource = dataRow.Field<string>("object_source");
            this.ObjectStatus = dataRow.Field<string>("object_status");
            this.ObjectId = dataRow.Field<int>("object_id");
            this.ObjectName = dataRow.Field<string>("object_name");
            this.ObjectSchema = dataRow.Field<string>("object_schema");
            this.ObjectTitle = dataRow.Field<string>("object_title");
            this.ObjectDescriptionPlain = dataRow.Field<string>("object_description_plain");

            this.ObjectDocumentationTitle = dataRow.Field<string>("object_documentation_title");
            this.ObjectDocumentationClass = dataRow.Field<string>("object_documentation_class");
            this.ObjectDocumentationType = dataRow.Field<string>("object_documentation_type");
            // The schema display flags are read as nullable, while the documentation id, like the
            // object id, is read as a plain int.
            this.ObjectDocumentationShowSchema = dataRow.Field<bool?>("object_documentation_show_schema");
            this.ObjectDocumentationShowSchemaOverride = dataRow.Field<bool?>("object_documentation_show_schema_override");
            this.ObjectDocumentationId = dataRow.Field<int>("object_documentation_id");
        }
    }
}
