/*
 * Stores and maintains records of dependencies between database objects, plus the descriptions
 * attached to them, by running configured SQL commands. Each public method builds a command with
 * GetCommand, passing the current method and a transaction. It then adds named parameters and
 * executes the command. Batch methods feed each element to a single-item method through
 * RunTransactionally, so every element is handled with the transaction it supplies. Descriptions
 * follow a fixed order of calls: look up the id, then update or insert. Deleting the last
 * description of an object pair also deletes the dependency row itself.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.Base.Interfaces.Manipulation.Dependencies;
using Brivitro.Data.Base.Tools;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Brivitro.Data.Sql.Base.Commands.Manipulation.Dependencies
{
    /// <summary>
    /// Command class for the dependency section. It inherits command lookup, transaction handling,
    /// LoginStrategy and identity retrieval from CommandsBase, which is specialised to the concrete
    /// DbConnection type.
    /// </summary>
    public class DependenciesCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IDependenciesCommands where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// Hands the configuration and the fixed section name "Manipulation.Dependencies" to the
        /// base class, which uses them when resolving commands.
        /// </summary>
        public DependenciesCommandsBase(ConfigurationDataBase configurationData, string connectionString)
            : base(configurationData, "Manipulation.Dependencies")
        {
        }

        /// <summary>
        /// Inserts each dependency in order through the single-item InsertDependency. The per-row
        /// identities it returns are discarded.
        /// </summary>
        public void InsertDependencies(IEnumerable<Data.Base.Commands.Parameters.Types.Dependency> dependencies, DbTransaction transaction = null)
        {
            // ToArray reads the sequence once before any insert runs, and throws on a null
            // sequence before anything is written.
            RunTransactionally(
                (dependency, internalTransaction) =>
                    InsertDependency(dependency, internalTransaction),
                dependencies.ToArray(),
                transaction);
        }

        /// <summary>
        /// Unpacks both object descriptors of the dependency into the flat overload, forwarding the
        /// caller's transaction unchanged.
        /// </summary>
        public int? InsertDependency(Data.Base.Commands.Parameters.Types.Dependency dependency, DbTransaction transaction = null)
        {
            return InsertDependency(dependency.ReferencingObject.Server,
                 dependency.ReferencingObject.Database,
                 dependency.ReferencingObject.Schema,
                 dependency.ReferencingObject.Name,
                 dependency.ReferencingObject.Type,
                 dependency.ReferencedObject.Server,
                 dependency.ReferencedObject.Database,
                 dependency.ReferencedObject.Schema,
                 dependency.ReferencedObject.Name,
                 dependency.ReferencedObject.Type,
                 dependency.IsCallerDependant,
                 dependency.IsAmbiguous,
                 dependency.DependencyType,
                 dependency.Status,
                 dependency.Source,
                 transaction);
        }

        /// <summary>
        /// Inserts one dependency row. It returns the value of GetIdentity read in the same
        /// transaction, which is the caller's way to learn the new row's id.
        /// </summary>
        public int? InsertDependency(string referencingServer,
           string referencingDatabase,
           string referencingSchema,
           string referencingName,
           string referencingType,
           string referencedServer,
           string referencedDatabase,
           string referencedSchema,
           string referencedName,
           string referencedType,
           bool isCallerDependent,
           bool isAmbiguous,
           string dependencyType,
           string status,
           string source,
           DbTransaction transaction = null)
        {
            // Captured outside the lambda because GetCurrentMethod inside the lambda would report
            // the lambda's own method instead of InsertDependency, so GetCommand would receive a
            // different method.
            MethodBase method = MethodBase.GetCurrentMethod();
            return RunTransactionally<int?>(internalTransaction =>
            {
                // The booleans are sent as the strings "1" and "0", for example isAmbiguous true
                // gives "1". Both created_by and modified_by receive the current LoginStrategy
                // user name.
                GetCommand(method, internalTransaction)
                .AddParameter("referencing_server", referencingServer)
                .AddParameter("referencing_database", referencingDatabase)
                .AddParameter("referencing_schema", referencingSchema)
                .AddParameter("referencing_name", referencingName)
                .AddParameter("referencing_type", referencingType)
                .AddParameter("referenced_server", referencedServer)
                .AddParameter("referenced_database", referencedDatabase)
                .AddParameter("referenced_schema", referencedSchema)
                .AddParameter("referenced_name", referencedName)
                .AddParameter("referenced_type", referencedType)
                .AddParameter("is_caller_dependent", isCallerDependent ? "1" : "0")
                .AddParameter("is_ambiguous", isAmbiguous ? "1" : "0")
                .AddParameter("dependency_type", dependencyType)
                .AddParameter("status", status)
                .AddParameter("source", source)
                .AddParameter("created_by", LoginStrategy.GetUserName())
                .AddParameter("modified_by", LoginStrategy.GetUserName())
                .ExecuteNonQueryManaged();
                // Must run on internalTransaction right after the insert so that the identity read
                // belongs to the row just written. The false argument is passed through to
                // GetIdentity as is.
                return GetIdentity(internalTransaction, false);
            }
            , transaction);
        }

        /// <summary>
        /// Wraps each integer id in an ObjectId and deletes the rows one by one within the
        /// transaction from RunTransactionally.
        /// </summary>
        public void DeleteUserDependencies(IEnumerable<int> dependenciesIds, DbTransaction transaction = null)
        {
            RunTransactionally(
                               (dependencyId, internalTransaction) =>
                                                                    DeleteUserDependency(dependencyId, internalTransaction),
                dependenciesIds.Select(x => new ObjectId(x)).ToArray(),
                transaction);
        }

        /// <summary>
        /// Sends only BaseId of the wrapped id as dependency_id.
        /// </summary>
        private void DeleteUserDependency(ObjectId dependencyId, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("dependency_id", dependencyId.BaseId)
            .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Renames the referenced side of matching dependency rows. It filters on the old server,
        /// database, schema, name and type, then writes newSchema and newName and records the
        /// current user as modifier.
        /// </summary>
        public void UpdateUsesDependenciesNameAndSchema(string newSchema, string newName, string server, string database, string schema, string name, string type, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("new_schema", newSchema)
            .AddParameter("new_name", newName)
            .AddParameter("@referenced_server", server)
            .AddParameter("@referenced_database", database)
            .AddParameter("@referenced_schema", schema)
            .AddParameter("@referenced_name", name)
            .AddParameter("@referenced_type", type)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Same as the previous method, but it matches and renames the referencing side. Only the
        /// parameter names and the method passed to GetCommand differ between the two.
        /// </summary>
        public void UpdateUsedByDependenciesNameAndSchema(string newSchema, string newName, string server, string database, string schema, string name, string type, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("new_schema", newSchema)
            .AddParameter("new_name", newName)
            .AddParameter("@referencing_server", server)
            .AddParameter("@referencing_database", database)
            .AddParameter("@referencing_schema", schema)
            .AddParameter("@referencing_name", name)
            .AddParameter("@referencing_type", type)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Finds the description row for an object pair. documentationId is sent as database_id,
        /// and object types are not part of the match. The nullable result is what lets
        /// InsertOrUpdateDependencyDescriptions tell a missing row from an existing one.
        /// </summary>
        public int? GetDependencyDescriptionsId(int documentationId, string referencingServer,
                   string referencingDatabase,
                   string referencingSchema,
                   string referencingName,
                   string referencedServer,
                   string referencedDatabase,
                   string referencedSchema,
                   string referencedName, DbTransaction transaction)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", documentationId)
            .AddParameter("referencing_server", referencingServer)
            .AddParameter("referencing_database", referencingDatabase)
            .AddParameter("referencing_schema", referencingSchema)
            .AddParameter("referencing_name", referencingName)
            .AddParameter("referenced_server", referencedServer)
            .AddParameter("referenced_database", referencedDatabase)
            .AddParameter("referenced_schema", referencedSchema)
            .AddParameter("referenced_name", referencedName)
            .ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Runs the insert-or-update step for each item in array order.
        /// </summary>
        public void InsertOrUpdateDependenciesDescriptions(DependencyDescriptions[] items, DbTransaction transaction = null)
        {
            RunTransactionally((item, internalTransaction) =>
                InsertOrUpdateDependencyDescriptions(item, internalTransaction), items, transaction);
        }

        /// <summary>
        /// Resolves whether a description already exists, then updates or inserts it within one
        /// transaction, so the lookup and the write see the same data.
        /// </summary>
        public void InsertOrUpdateDependencyDescriptions(DependencyDescriptions item, DbTransaction transaction = null)
        {
            RunTransactionally(internalTransaction =>
            {
                // Only items without an Id are looked up. The found id is written back into the
                // caller's item, so the item keeps it after the call.
                if (!item.Id.HasValue)
                {
                    item.Id = GetDependencyDescriptionsId(item.DocumentationId, item.ReferencingObject.Server,
                        item.ReferencingObject.Database,
                        item.ReferencingObject.Schema,
                        item.ReferencingObject.Name,
                        item.ReferencedObject.Server,
                        item.ReferencedObject.Database,
                        item.ReferencedObject.Schema,
                        item.ReferencedObject.Name, internalTransaction);
                }
                // Example: Id is null and the lookup returns 7, so Id becomes 7 and an update
                // runs. If the lookup yields no value, the insert branch runs and Id stays unset.
                if (item.Id.HasValue)
                {
                    // The flag picks which of two update commands runs. Both send the same
                    // parameters.
                    if (item.IsDescriptionForUsesDependency)
                    {
                        UpdateUsesDependencyDescriptions(item, internalTransaction);
                    }
                    else
                    {
                        UpdateUsedByDependencyDescriptions(item, internalTransaction);
                    }
                }
                else
                {
                    InsertDependencyDescriptions(item, internalTransaction);

                }
            }
            , transaction);
        }

        /// <summary>
        /// Inserts a description row keyed by documentation id and both objects, including their
        /// types.
        /// </summary>
        public void InsertDependencyDescriptions(DependencyDescriptions item, DbTransaction transaction = null)
        {
            // OrdinalPosition goes into exactly one of two columns and the other gets null. For
            // example, a uses item with position 3 sends ordinal_position_uses 3 and
            // ordinal_position_used_by null.
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", item.DocumentationId)
            .AddParameter("referencing_server", item.ReferencingObject.Server)
            .AddParameter("referencing_database", item.ReferencingObject.Database)
            .AddParameter("referencing_schema", item.ReferencingObject.Schema)
            .AddParameter("referencing_name", item.ReferencingObject.Name)
            .AddParameter("referencing_type", item.ReferencingObject.Type)
            .AddParameter("referenced_server", item.ReferencedObject.Server)
            .AddParameter("referenced_database", item.ReferencedObject.Database)
            .AddParameter("referenced_schema", item.ReferencedObject.Schema)
            .AddParameter("referenced_name", item.ReferencedObject.Name)
            .AddParameter("referenced_type", item.ReferencedObject.Type)
            .AddParameter("description", item.Description)
            .AddParameter("ordinal_position_uses", item.IsDescriptionForUsesDependency ? item.OrdinalPosition : null)
            .AddParameter("ordinal_position_used_by", item.IsDescriptionForUsesDependency ? null : item.OrdinalPosition)
            .AddParameter("created_by", LoginStrategy.GetUserName())
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Updates description and ordinal position of an existing row by item.Id. It expects Id to
        /// be set, as InsertOrUpdateDependencyDescriptions ensures before calling it.
        /// </summary>
        public void UpdateUsesDependencyDescriptions(DependencyDescriptions item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("dependency_descriptions_id", item.Id)
            .AddParameter("description", item.Description)
            .AddParameter("ordinal_position", item.OrdinalPosition)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Identical parameters to the uses variant. Which row columns change depends only on the
        /// command GetCommand resolves for this method.
        /// </summary>
        public void UpdateUsedByDependencyDescriptions(DependencyDescriptions item, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("dependency_descriptions_id", item.Id)
            .AddParameter("description", item.Description)
            .AddParameter("ordinal_position", item.OrdinalPosition)
            .AddParameter("modified_by", LoginStrategy.GetUserName())
            .ExecuteNonQueryManaged();
        }

        /// <summary>
        /// Deletes each description in array order, each step possibly also removing the dependency
        /// row.
        /// </summary>
        public void DeleteDependencyDescriptions(DependencyDescriptions[] items, DbTransaction transaction = null)
        {
            RunTransactionally((item, internalTransaction) =>
                                DeleteDependencyDescription(item, internalTransaction), items, transaction);
        }

        /// <summary>
        /// Deletes the description for this documentation id and object pair, then removes the
        /// dependency row once no description of the pair is left.
        /// </summary>
        void DeleteDependencyDescription(DependencyDescriptions dependency, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("database_id", dependency.DocumentationId)
            .AddParameter("referencing_server", dependency.ReferencingObject.Server)
            .AddParameter("referencing_database", dependency.ReferencingObject.Database)
            .AddParameter("referencing_schema", dependency.ReferencingObject.Schema)
            .AddParameter("referencing_name", dependency.ReferencingObject.Name)
            .AddParameter("referencing_type", dependency.ReferencingObject.Type)
            .AddParameter("referenced_server", dependency.ReferencedObject.Server)
            .AddParameter("referenced_database", dependency.ReferencedObject.Database)
            .AddParameter("referenced_schema", dependency.ReferencedObject.Schema)
            .AddParameter("referenced_name", dependency.ReferencedObject.Name)
            .AddParameter("referenced_type", dependency.ReferencedObject.Type)
            .ExecuteNonQueryManaged();
            // The check must follow the delete and use the same transaction, or the count would
            // still include the description just removed. The check does not send a documentation
            // id, so descriptions under other documentation ids keep the dependency row.
            if (!HasDependencyAnyDescriptions(dependency, transaction))
            {
                DeleteDependency(dependency, transaction);
            }
        }

        /// <summary>
        /// Counts descriptions for the object pair, types included, and returns true for any count
        /// above zero.
        /// </summary>
        private bool HasDependencyAnyDescriptions(DependencyDescriptions dependency, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction)
               .AddParameter("referencing_server", dependency.ReferencingObject.Server)
               .AddParameter("referencing_database", dependency.ReferencingObject.Database)
               .AddParameter("referencing_schema", dependency.ReferencingObject.Schema)
               .AddParameter("referencing_name", dependency.ReferencingObject.Name)
               .AddParameter("referencing_type", dependency.ReferencingObject.Type)
               .AddParameter("referenced_server", dependency.ReferencedObject.Server)
               .AddParameter("referenced_database", dependency.ReferencedObject.Database)
               .AddParameter("referenced_schema", dependency.ReferencedObject.Schema)
               .AddParameter("referenced_name", dependency.ReferencedObject.Name)
               .AddParameter("referenced_type", dependency.ReferencedObject.Type)
            .ExecuteScalarManaged<int>() > 0;
        }

        /// <summary>
        /// Deletes dependency rows matching both objects with their types. It is not filtered by
        /// documentation id.
        /// </summary>
        private void DeleteDependency(DependencyDescriptions dependency, DbTransaction transaction = null)
        {
            GetCommand(MethodBase.GetCurrentMethod(), transaction)
            .AddParameter("referencing_server", dependency.ReferencingObject.Server)
            .AddParameter("referencing_database", dependency.ReferencingObject.Database)
            .AddParameter("referencing_schema", dependency.ReferencingObject.Schema)
            .AddParameter("referencing_name", dependency.ReferencingObject.Name)
            .AddParameter("referencing_type", dependency.ReferencingObject.Type)
            .AddParameter("referenced_server", dependency.ReferencedObject.Server)
            .AddParameter("referenced_database", dependency.ReferencedObject.Database)
            .AddParameter("referenced_schema", dependency.ReferencedObject.Schema)
            .AddParameter("referenced_name", dependency.ReferencedObject.Name)
            .AddParameter("referenced_type", dependency.ReferencedObject.Type)
            .ExecuteNonQueryManaged();
        }
    }
}
