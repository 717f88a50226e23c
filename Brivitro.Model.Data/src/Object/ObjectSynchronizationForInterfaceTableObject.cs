/*
 * Reads a synchronized object from an interface-table reader row, then adds language and location
 * and rewrites the subtype by parsing it against the type and converting it back.
 */
using Brivitro.Helpers.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForInterfaceTableObject : ObjectSynchronizationObject, IInitializable
    {
        /// <summary>
        /// Hides the inherited Subtype. Initialization writes the normalized code to both this
        /// member and the inherited one.
        /// </summary>
        public string Subtype { get; set; }
        public ObjectSynchronizationForInterfaceTableObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            base.Initialize(data);
            // A null language column defaults to SQL.
            Language = data.Field<string>("language") ?? "SQL";
            Location = data.Field<string>("location");
            var type = SharedObjectTypeEnum.StringToType(Type);
            // The subtype column is read again and parsed in the context of Type, which base
            // initialization has already set; converting it back yields the stored code.
            var subtype = SharedObjectSubtypeEnum.StringToType(type, data.Field<string>("subtype"));
            Subtype = SharedObjectSubtypeEnum.TypeToString(type, subtype);
            base.Subtype = Subtype;
            // A null or whitespace schema, such as three spaces, becomes an empty string.
            if (string.IsNullOrWhiteSpace(Schema))
                Schema = string.Empty;
        }
    }
}
