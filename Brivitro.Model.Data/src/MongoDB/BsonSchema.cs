/*
 * Reads the `$jsonSchema` validator of one MongoDB collection and turns it into a tree of schema
 * elements. The constructor fetches the schema first and stores the collection name. It builds
 * `Root` only when a schema was found, so `Root` stays null for a collection that is missing, has
 * no options, has no validator, or has a validator without `$jsonSchema`.
 */
using System;
using System.Linq;
using MongoDB.Bson;
using MongoDB.Driver;

namespace Brivitro.Model.Data.MongoDB
{
    public class BsonSchema
    {
        public BsonSchema(MongoClient client, string db, string collection)
        {
            Schema = GetSchema(client, db, collection);
            Collection = collection;
            if (Schema != null)
                Root = new BsonSchemaElement(Schema);
        }

        public BsonDocument Schema { get; set; }
        public string Collection { get; set; }
        public BsonSchemaElement Root { get; set; }

        public static BsonDocument GetSchema(MongoClient client, string databaseName, string collectionName)
        {
            // Loads the whole collection list into memory and matches on the "name" field, so an
            // unknown collection leaves `foundCollection` null.
            var foundCollection = client.GetDatabase(databaseName)
                .ListCollections()
                .ToList()
                .Find(x => x["name"] == collectionName);

            if (foundCollection != null && foundCollection.Contains("options"))
            {
                // Each level is checked with `Contains` before `GetValue`, so any missing step
                // falls through to the null return.
                var options = foundCollection.GetValue("options").ToBsonDocument();
                if (options.Contains("validator"))
                {
                    var jValidator = options.GetValue("validator").ToBsonDocument();
                    if (jValidator.Contains("$jsonSchema"))
                    {
                        return jValidator.GetValue("$jsonSchema").ToBsonDocument();
                    }
                }
            }

            return null;
        }
    }
}
