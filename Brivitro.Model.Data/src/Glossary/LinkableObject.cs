/*
 * Describes an object, or one element of it, that a glossary entry can link to, filled from a
 * database row. Initialize copies the object and element columns into the base properties. When
 * element_id is null the object itself is the target, so CurrentId, Id and UniqueId fall back to
 * ObjectId.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Data.Common;
using Brivitro.Helpers.Extensions;

namespace Brivitro.Model.Data.Glossary
{
    public class LinkableObject : BaseLinkObject, IInitializable
    {
        /// <summary>
        /// The row does not set this; it comes only from ContextShowSchema, which callers assign.
        /// </summary>
        public override bool ShowSchemaEffective
        {
            get
            {
                return ContextShowSchema;
            }
        }

        public bool ContextShowSchema { get; set; }

        public int CurrentId
        {
            get
            {
                // Example: ElementId 5 with ObjectId 12 gives 5, and a null ElementId gives 12.
                return ElementId ?? ObjectId;
            }
        }

        public int Id
        {
            get
            {
                return CurrentId;
            }
        }

        public string UniqueId
        {
            get
            {
                // Adding CurrentType keeps the key distinct when an object and an element share
                // the same number, e.g. 12 followed by an underscore and the type text.
                return $"{CurrentId}_{CurrentType}";
            }
        }

        public string DisplayName { get { return FullName; } }

        public virtual void Initialize(DbDataReader dataRow)
        {
            this.ObjectId = dataRow.Field<int>("object_id");
            this.ObjectSchema = dataRow.Field<string>("object_schema");
            this.ObjectName = dataRow.Field<string>("object_name");
            this.ObjectTitle = dataRow.Field<string>("object_title");
            this.ObjectType = dataRow.Field<string>("object_type");

            this.ObjectSubtype = dataRow.Field<string>("object_subtype");
            this.ObjectSource = dataRow.Field<string>("object_source");
            this.ObjectStatus = dataRow.Field<string>("object_status");

            this.ElementId = dataRow.Field<int?>("element_id");
            this.ElementName = dataRow.Field<string>("element_name");
            this.ElementTitle = dataRow.Field<string>("element_title");
            this.ElementType = dataRow.Field<string>("element_type");

            this.ElementSubtype = dataRow.Field<string>("element_subtype");
            this.ElementSource = dataRow.Field<string>("element_source");

            this.ElementStatus = dataRow.Field<string>("element_status");
            this.ElementPath = dataRow.Field<string>("element_path");
        }
    }
}
