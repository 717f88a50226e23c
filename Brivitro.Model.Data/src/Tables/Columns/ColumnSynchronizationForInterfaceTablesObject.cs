/*
 * Builds a column synchronization record from an interface-table reader row. The reader also goes
 * to the base constructor, and then this constructor stores the custom-field sources and calls
 * Initialize again. The override runs the base reader mapping first and then overlays hierarchy,
 * object type and external identifiers.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Tables.Columns
{
    public class ColumnSynchronizationForInterfaceTablesObject : ColumnSynchronizationObject
    {
        public ColumnSynchronizationForInterfaceTablesObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
            : base(data, objectsToLoadCustomFields)
        {
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }
        public override void Initialize(DbDataReader data)
        {
            // The base mapping runs first, so the fields assigned below overwrite anything it set
            // for them.
            base.Initialize(data);
            Level = data.Field<int>("level");
            Path = data.Field<string>("path");
            ObjectObjectType = data.Field<string>("object_object_type");
            TableExternalId = data.Field<string>("object_external_id");
            ExternalId = data.Field<string>("column_external_id");
            ParentExternalId = data.Field<string>("column_parent_external_id");
            // The raw type text is round-tripped through the subtype enum, so the stored Type is
            // whatever TypeToString produces for the parsed subtype rather than the raw column
            // value.
            var objectSubtype = SharedObjectSubtypeEnum.StringToType(SharedObjectTypeEnum.ObjectType.Column, data.Field<string>("type"));
            Type = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column, objectSubtype);
        }
    }
}
