/*
 * Runs dependency lookups against the documentation repository and returns each result set as a
 * list of model objects. Every public method follows the same chain: it passes its own reflected
 * method and the optional transaction to the inherited GetCommand. It then attaches named
 * parameters and materializes the rows with ExecuteForObjects. The "Uses" queries identify the
 * starting object by its referencing server, database, schema, name and type. The "UsedBy" queries
 * identify it by the referenced counterparts instead. The base is constructed with the
 * "Select.Dependencies" name.
 */
using Brivitro.Data.Base.Interfaces.Select.Dependencies;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Dependencies;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Select.Dependencies
{
    /// <summary>
    /// Provides methods for selecting dependencies data from database.
    /// </summary>
    /// <typeparam name="ConnectionType">Type of connection to underlying database.</typeparam>
    public class DependenciesCommandsBase<ConnectionType> : Common.CommandsBase<ConnectionType>, IDependenciesCommands
        where ConnectionType : System.Data.Common.DbConnection, new()
    {
        /// <summary>
        /// Creates instance of this class.
        /// </summary>
        /// <param name="configurationData">Configuration.</param>
        /// <param name="connectionString">Connection string.</param>
        public DependenciesCommandsBase(ConfigurationDataBase configurationData, string connectionString) : base(configurationData, "Select.Dependencies")
        {
        }

        /// <summary>
        /// Returns the objects that the given object uses. The object is identified by the five
        /// referencing parts, and the documentation id is sent under the name "database_id".
        /// </summary>
        public List<UsesDependencyObject> GetUses(int documentationId, string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, DbTransaction transaction = null)
        {
            // MethodInfo.GetCurrentMethod() must stay inside this method so that GetCommand
            // receives GetUses itself; moving the call into a helper would hand over the helper's
            // method instead.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
                .AddParameter("database_id", documentationId)
                .AddParameter("referencing_server", referencingServer)
                .AddParameter("referencing_database", referencingDatabase)
                .AddParameter("referencing_schema", referencingSchema)
                .AddParameter("referencing_name", referencingName)
                .AddParameter("referencing_type", referencingType)
                .ExecuteForObjects<UsesDependencyObject>();
        }

        /// <summary>
        /// Mirror of GetUses that looks from the referenced side. It adds notWithStatus, which is
        /// passed under the name "not_status".
        /// </summary>
        public List<UsedByDependencyObject> GetUsedBy(int documentationId, string referencedServer, string referencedDatabase, string referencedSchema, string referencedName, string referencedType, string notWithStatus, DbTransaction transaction = null)
        {
            // The parameter names are plain strings and must match exactly what the command text
            // expects; the C# argument names do not carry over.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_id", documentationId)
               .AddParameter("referenced_server", referencedServer)
               .AddParameter("referenced_database", referencedDatabase)
               .AddParameter("referenced_schema", referencedSchema)
               .AddParameter("referenced_name", referencedName)
               .AddParameter("referenced_type", referencedType)
               .AddParameter("not_status", notWithStatus)
               .ExecuteForObjects<UsedByDependencyObject>();
        }

        /// <summary>
        /// Returns relation rows for the "uses" direction. Unlike GetTriggersForUses, objectId is
        /// nullable here, so a caller may pass null for "object_id".
        /// </summary>
        public List<RelationDependencyObject> GetRelationsForUses(int documentationId, int? objectId,
            string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, DbTransaction transaction = null)
        {
            // Same parameter set as GetUses plus "object_id", added in the same builder chain
            // before execution.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_id", documentationId)
               .AddParameter("object_id", objectId)
               .AddParameter("referencing_server", referencingServer)
               .AddParameter("referencing_database", referencingDatabase)
               .AddParameter("referencing_schema", referencingSchema)
               .AddParameter("referencing_name", referencingName)
               .AddParameter("referencing_type", referencingType)
               .ExecuteForObjects<RelationDependencyObject>();
        }

        /// <summary>
        /// Counterpart of GetRelationsForUses that uses the referenced_* parameters. It has no
        /// status filter.
        /// </summary>
        public List<RelationDependencyObject> GetRelationsForUsedBy(int documentationId, int? objectId,
            string referencedServer, string referencedDatabase, string referencedSchema, string referencedName, string referencedType, DbTransaction transaction = null)
        {
            // Each AddParameter returns the command, so the parameters accumulate on one command
            // before ExecuteForObjects runs it.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_id", documentationId)
               .AddParameter("object_id", objectId)
               .AddParameter("referenced_server", referencedServer)
               .AddParameter("referenced_database", referencedDatabase)
               .AddParameter("referenced_schema", referencedSchema)
               .AddParameter("referenced_name", referencedName)
               .AddParameter("referenced_type", referencedType)
               .ExecuteForObjects<RelationDependencyObject>();
        }

        /// <summary>
        /// Returns trigger rows for the "uses" direction. objectId is a non-nullable int here, so
        /// an object id must always be supplied.
        /// </summary>
        public List<TriggerUsesDependencyObject> GetTriggersForUses(int documentationId, int objectId,
            string referencingServer, string referencingDatabase, string referencingSchema, string referencingName, string referencingType, DbTransaction transaction = null)
        {
            // The result rows are materialized as TriggerUsesDependencyObject instances, using the
            // same chain as the other queries in this class.
            return GetCommand(MethodInfo.GetCurrentMethod(), transaction)
               .AddParameter("database_id", documentationId)
               .AddParameter("object_id", objectId)
               .AddParameter("referencing_server", referencingServer)
               .AddParameter("referencing_database", referencingDatabase)
               .AddParameter("referencing_schema", referencingSchema)
               .AddParameter("referencing_name", referencingName)
               .AddParameter("referencing_type", referencingType)
               .ExecuteForObjects<TriggerUsesDependencyObject>();
        }
    }
}
