/*
 * Holds one dependency between a referencing and a referenced object as thirteen string
 * properties, filled from either an ADO.NET DbDataReader row or a Cassandra Row. Both Initialize
 * overloads read the same snake_case column names, so a query feeding this class on either store
 * must alias its columns to those names. Subclasses for Dataverse and MongoDB sources add their
 * own Initialize overloads and reuse the same properties.
 */
using Brivitro.Model.Extensions;
using Cassandra;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;
using Google.Cloud.BigQuery.V2;
using System.Data.Common;

namespace Brivitro.Model.Data.Dependencies
{
    public class DependencySynchronizationObject : IInitializable
    {
        public string ReferencingType { get; set; }
        public string ReferencingServer { get; set; }
        public string ReferencingSchemaName { get; set; }
        public string ReferencingDatabaseName { get; set; }
        public string ReferencingEntityName { get; set; }
        public string ReferencedServer { get; set; }
        public string ReferencedDatabaseName { get; set; }
        public string ReferencedSchemaName { get; set; }
        public string ReferencedType { get; set; }
        public string ReferencedEntityName { get; set; }
        /// <summary>
        /// These are kept as strings rather than booleans. Each source supplies its own text, and
        /// the Dataverse subclass leaves them null.
        /// </summary>
        public string IsCallerDependent { get; set; }
        public string IsAmbiguous { get; set; }
        public string DependencyType { get; set; }
        /// <summary>
        /// Leaves every property null; the subclasses chain to this constructor before calling
        /// their own Initialize.
        /// </summary>
        public DependencySynchronizationObject()
        {
        }
        /// <summary>
        /// Initialize is virtual, so a subclass override would run here, before that subclass's own
        /// constructor body.
        /// </summary>
        public DependencySynchronizationObject(DbDataReader data)
        {
            Initialize(data);
        }
        public DependencySynchronizationObject(Row data)
        {
            Initialize(data);
        }

        /// <summary>
        /// Reads from the reader's current row, so the caller must already have advanced it with
        /// Read. The column set mirrors the Row overload below.
        /// </summary>
        public virtual void Initialize(DbDataReader data)
        {
            ReferencingType = data.Field<string>("referencing_type");
            ReferencingServer = data.Field<string>("referencing_server");
            ReferencingSchemaName = data.Field<string>("referencing_schema_name");
            ReferencingDatabaseName = data.Field<string>("referencing_database_name");
            ReferencingEntityName = data.Field<string>("referencing_entity_name");
            ReferencedServer = data.Field<string>("referenced_server");
            ReferencedDatabaseName = data.Field<string>("referenced_database_name");
            ReferencedSchemaName = data.Field<string>("referenced_schema_name");
            ReferencedType = data.Field<string>("referenced_type");
            ReferencedEntityName = data.Field<string>("referenced_entity_name");
            IsCallerDependent = data.Field<string>("is_caller_dependent");
            IsAmbiguous = data.Field<string>("is_ambiguous");
            DependencyType = data.Field<string>("dependency_type");
        }

        /// <summary>
        /// Reads the same thirteen columns as the DbDataReader overload. Changing one mapping needs
        /// the same change here to keep both stores consistent.
        /// </summary>
        public virtual void Initialize(Row data)
        {
            ReferencingType = data.Field<string>("referencing_type");
            ReferencingServer = data.Field<string>("referencing_server");
            ReferencingSchemaName = data.Field<string>("referencing_schema_name");
            ReferencingDatabaseName = data.Field<string>("referencing_database_name");
            ReferencingEntityName = data.Field<string>("referencing_entity_name");
            ReferencedServer = data.Field<string>("referenced_server");
            ReferencedDatabaseName = data.Field<string>("referenced_database_name");
            ReferencedSchemaName = data.Field<string>("referenced_schema_name");
            ReferencedType = data.Field<string>("referenced_type");
            ReferencedEntityName = data.Field<string>("referenced_entity_name");
            IsCallerDependent = data.Field<string>("is_caller_dependent");
            IsAmbiguous = data.Field<string>("is_ambiguous");
            DependencyType = data.Field<string>("dependency_type");
        }
    }
}
