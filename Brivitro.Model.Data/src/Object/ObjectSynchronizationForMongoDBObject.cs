/*
 * Builds a synchronized object from a MongoDB BsonTable: collections become COLLECTION, every
 * other type VIEW, and only views take their pipeline as the definition.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.MongoDB;
using Brivitro.Shared.Enums;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForMongoDBObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForMongoDBObject() : base() { }

        public ObjectSynchronizationForMongoDBObject(BsonTable data, string databaseName)
        {
            // Replaced by data.Database inside Initialize, so the argument does not survive.
            DatabaseName = databaseName;
            Initialize(data);
        }
        public void Initialize(BsonTable data)
        {
            Name = data.Name;
            Schema = data.Collection;
            DatabaseName = data.Database;
            if (data.Type == SharedObjectTypeEnum.ObjectType.COLLECTION)
            {
                Type = "COLLECTION";
            }
            else
            {
                Type = "VIEW";
            }
            // Other types leave Definition unassigned.
            if (data.Type == SharedObjectTypeEnum.ObjectType.VIEW)
            {
                Definition = data.ViewPipeline;
            }
            Description = data.Description;
            base.Initialize();
        }
    }
}
