/*
 * Copies a MongoDBDependency field for field into the common DependencySynchronizationObject
 * shape, so MongoDB dependencies reach synchronization in the same form as the other sources.
 */
using Cassandra;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.MongoDB;
using Google.Cloud.BigQuery.V2;
using System.Data.Common;

namespace Brivitro.Model.Data.Dependencies
{
    public class DependencySynchronizationForMongoDBObject : DependencySynchronizationObject
    {
        /// <summary>
        /// The base parameterless constructor runs first and leaves every property null until
        /// Initialize fills them.
        /// </summary>
        public DependencySynchronizationForMongoDBObject(MongoDBDependency dependency)
        {
            Initialize(dependency);
        }

        /// <summary>
        /// Overloads, rather than overrides, the base Initialize methods. Unlike the Dataverse
        /// version, it keeps the schema names and the three flag properties from the source.
        /// </summary>
        public void Initialize(MongoDBDependency data)
        {
            ReferencingType = data.ReferencingType;
            ReferencingServer = data.ReferencingServer;
            ReferencingSchemaName = data.ReferencingSchemaName;
            ReferencingDatabaseName = data.ReferencingDatabaseName;
            ReferencingEntityName = data.ReferencingEntityName;
            ReferencedServer = data.ReferencedServer;
            ReferencedDatabaseName = data.ReferencedDatabaseName;
            ReferencedSchemaName = data.ReferencedSchemaName;
            ReferencedType = data.ReferencedType;
            ReferencedEntityName = data.ReferencedEntityName;
            IsCallerDependent = data.IsCallerDependent;
            IsAmbiguous = data.IsAmbiguous;
            DependencyType = data.DependencyType;
        }
    }
}
