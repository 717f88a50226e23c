/*
 * Turns a DataverseDependencyWrapper into the common DependencySynchronizationObject shape, so
 * Dataverse dependencies can be handled like those read from a database reader or a Cassandra row.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Brivitro.Model.Data.MongoDB;
using System.Data.Common;

namespace Brivitro.Model.Data.Dependencies
{
    public class DependencySynchronizationForDataverseObject : DependencySynchronizationObject
    {
        public DependencySynchronizationForDataverseObject(DataverseDependencyWrapper dependency)
        {
            Initialize(dependency);
        }

        public void Initialize(DataverseDependencyWrapper data)
        {
            ReferencingType = data.ReferencingType;
            ReferencingServer = data.ReferencingServer;
            ReferencingSchemaName = string.Empty;
            ReferencingDatabaseName = data.ReferencingDatabase;
            ReferencingEntityName = data.ReferencingEntityName;
            // ReferencingSchemaName ends up holding the wrapper's entity schema name, replacing
            // the empty string set above.
            ReferencingSchemaName = data.ReferencingEntitySchemaName;
            ReferencedServer = data.ReferencedServer;
            ReferencedDatabaseName = data.ReferencedDatabase;
            // The wrapper has no referenced schema, so this stays empty.
            ReferencedSchemaName = string.Empty;
            ReferencedType = data.ReferencedType;
            ReferencedEntityName = data.ReferencedEntityName;
            // The wrapper has no caller-dependent, ambiguity or dependency-type data, so all three
            // stay null.
            IsCallerDependent = null;
            IsAmbiguous = null;
            DependencyType = null;
        }
    }
}
