/*
 * Builds a synchronized object for CosmosDB from a BsonTable or from explicit values. The table
 * path maps collections to COLLECTION and every other type to VIEW, and takes the view pipeline as
 * the definition only for views. The explicit path copies its arguments as given.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.MongoDB;
using Brivitro.Shared.Enums;
using System;

namespace Brivitro.Model.Data.Object
{
    public class ObjectSynchronizationForCosmosDBObject : ObjectSynchronizationObject, IInitializable
    {
        public ObjectSynchronizationForCosmosDBObject() : base() { }
        public ObjectSynchronizationForCosmosDBObject(BsonTable data, string databaseName)
        {
            // Initialize(BsonTable) replaces this with data.Database, so the argument does not
            // survive that path.
            DatabaseName = databaseName;
            Initialize(data);
        }
        public ObjectSynchronizationForCosmosDBObject(string name, string schema, string databaseName, string type, string subtype, string description, string definition, DateTime? createDate, DateTime? modifyDate, string functionType, string language)
            : base()
        {
            Initialize(name, schema, databaseName, type, subtype, description, definition, createDate, modifyDate, functionType, language);
        }

        public void Initialize(BsonTable data)
        {
            Name = data.Name;
            Schema = data.Collection;
            DatabaseName = data.Database;
            // The Type string computed here is replaced by the COLLECTION/VIEW branch below;
            // Subtype keeps its converted value.
            Type = SharedObjectTypeEnum.TypeToString(data.Type);
            Subtype = SharedObjectSubtypeEnum.TypeToString(data.Type, data.Subtype);

            if (data.Type == SharedObjectTypeEnum.ObjectType.COLLECTION)
            {
                Type = "COLLECTION";
            }
            else
            {
                Type = "VIEW";
            }
            // For non-view types Definition is not assigned and keeps any earlier value.
            if (data.Type == SharedObjectTypeEnum.ObjectType.VIEW)
            {
                Definition = data.ViewPipeline;
            }
            Description = data.Description;
            base.Initialize();
        }
        /// <summary>
        /// Copies every argument in turn, ending with base initialization.
        /// </summary>
        public void Initialize(string name, string schema, string databaseName, string type, string subtype, string description, string definition, DateTime? createDate, DateTime? modifyDate, string functionType, string language)
        {
            Name = name;
            Schema = schema;
            DatabaseName = databaseName;
            Type = type;
            Subtype = subtype;
            Description = description;
            Definition = definition;
            CreateDate = createDate;
            ModifyDate = modifyDate;
            FunctionType = functionType;
            Language = language;
            base.Initialize();
        }
    }
}
