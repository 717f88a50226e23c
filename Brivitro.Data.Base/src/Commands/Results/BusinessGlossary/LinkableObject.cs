/*
 * Describes a documented object, or one of its elements, offered as a link target and filled
 * column by column from a DataRow in Initialize. The computed properties pick element values when
 * ElementId is set and object values otherwise. They also build a display name from schema, name
 * and title. Id and DisplayName just expose CurrentId and ObjectFullName.
 */
using Brivitro.Data.Base.Commands.Results.Base.Interfaces;
using System.Data;

namespace Brivitro.Data.Base.Commands.Results.BusinessGlossary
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

        /// <summary>
        /// ElementId decides which side is current, and a null ElementId means the row stands for
        /// the object itself.
        /// </summary>
        public string CurrentType => ElementId == null ? ObjectType : ElementType;
        public string CurrentSubtype => ElementId == null ? ObjectSubtype : ElementSubtype;
        public string CurrentSource => ElementId == null ? ObjectSource : ElementSource;
        public string CurrentStatus => ElementId == null ? ObjectStatus : ElementStatus;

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
        /// Element presence here is judged by ElementNameWithTitle being empty. Schema "dbo" and
        /// object "orders" titled "Orders" with no element name give "dbo.orders (Orders)". With
        /// element "id" titled "Key" the result is "dbo.orders.id (Key)", without the object title.
        /// </summary>
        public string ObjectFullName => string.IsNullOrEmpty(ElementNameWithTitle) ?
            $"{ObjectNameWithSchemaAndTitle}" :
            ObjectNameWithSchema + "."
            + ElementNameWithTitle;

        /// <summary>
        /// The element id takes precedence over the object id, so an element row with ElementId 12
        /// under ObjectId 3 reports 12.
        /// </summary>
        public int CurrentId => ElementId ?? ObjectId;
        public int Id => CurrentId;
        public string DisplayName => ObjectFullName;
        public void Initialize(DataRow dataRow)
        {
            // Field<int> throws on DBNull, so object_id must hold a value, while element_id is
            // read as int? so that object-only rows load with ElementId null.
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
        }
    }
}
