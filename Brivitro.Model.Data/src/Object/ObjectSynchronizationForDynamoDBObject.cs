/*
 * Builds a synchronized object from a DynamoDB table description, taking name, type, subtype,
 * database and creation date from the table and clearing the rest.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.DynamoDB;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using System.Collections.Generic;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForDynamoDBObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForDynamoDBObject(DynamoDBTable table, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields)
        {
            // Custom field definitions are stored before Initialize, so they are already set when
            // base initialization runs.
            ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            Initialize(table);
        }

        private void Initialize(DynamoDBTable table)
        {
            Name = table.Name;
            CreateDate = table.CreationDate;
            Type = table.Type;
            Subtype = table.Subtype;
            Schema = string.Empty;
            DatabaseName = table.DatabaseName;
            Description = null;
            Definition = null;
            ModifyDate = default;
            FunctionType = null;
            Language = null;
            base.Initialize();
        }
    }
}
