/*
 * Reads a synchronized object from a MySQL reader row, mapping named columns to fields, tolerating
 * dates that cannot be read, and reading a location only for stages.
 */
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Model.Data.Object
{

    public class ObjectSynchronizationForMySQLCoreObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForMySQLCoreObject()
        {
        }

        public ObjectSynchronizationForMySQLCoreObject(DbDataReader data, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(data);
        }

        public override void Initialize(DbDataReader data)
        {
            Name = data.Field<string>("name");
            Schema = data.Field<string>("schema");
            DatabaseName = data.Field<string>("database_name");
            Type = data.Field<string>("type");
            Subtype = data.Field<string>("subtype");
            Description = data.Field<string>("description");
            Definition = data.Field<string>("definition");
            FunctionType = data.Field<string>("function_type");
            // Language is always cleared for this source.
            Language = null;
            // Any exception while reading or checking create_date, such as a missing column or a
            // bad value, stores the default instead of failing the row; modify_date is handled the
            // same way.
            try
            {
                CreateDate = CheckMinimumDateTime(data.Field<System.DateTime?>("create_date"));
            }
            catch
            {
                CreateDate = default;
            }
            try
            {
                ModifyDate = CheckMinimumDateTime(data.Field<System.DateTime?>("modify_date"));
            }
            catch
            {
                ModifyDate = default;
            }
            // The match is case-sensitive: only the exact type STAGE reads the location column.
            if (Type == "STAGE")
            {
                Location = data.Field<string>("location");
            }
            // Base initialization runs after every column has been read.
            base.Initialize();
        }
    }
}
