/*
 * Declares write operations for object dependencies: inserting one or many, deleting user
 * dependencies by id, maintaining dependency descriptions, and rewriting the stored schema and
 * name on dependency records. Each member takes an optional DbTransaction that defaults to null.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.Dependencies
{
    public interface IDependenciesCommands
    {
        void InsertDependencies(IEnumerable<Commands.Parameters.Types.Dependency> dependencies,
                                DbTransaction transaction = null);

        int? InsertDependency(Commands.Parameters.Types.Dependency dependency,
                            DbTransaction transaction = null);
        /// <summary>
        /// Spells out both ends of a dependency, referencing and referenced, each as server,
        /// database, schema, name and type. These are followed by two flags and the dependency
        /// type, status and source strings. Like the overload that takes an object, it returns
        /// int?.
        /// </summary>
        int? InsertDependency(string referencingServer,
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
                            DbTransaction transaction = null);

        void DeleteUserDependencies(IEnumerable<int> dependenciesIds,
                                    DbTransaction transaction = null);
        /// <summary>
        /// Descriptions have single and array forms for insert-or-update, while deletion takes only
        /// an array.
        /// </summary>
        void InsertOrUpdateDependencyDescriptions(DependencyDescriptions item,
                                        DbTransaction transaction = null);
        void InsertOrUpdateDependenciesDescriptions(DependencyDescriptions[] items,
                                        DbTransaction transaction = null);
        void DeleteDependencyDescriptions(DependencyDescriptions[] items,
                                        DbTransaction transaction = null);
        
        /// <summary>
        /// The Uses and UsedBy variants share one signature: the new schema and name come first,
        /// then the server, database, schema, name and type that identify the object.
        /// </summary>
        void UpdateUsesDependenciesNameAndSchema(string newSchema, string newName, string server, string database,
                                                 string schema,
                                                 string name,
                                                 string type,
                                                 DbTransaction transaction = null);
        
        void UpdateUsedByDependenciesNameAndSchema(string newSchema, string newName, string server, string database,
                                                   string schema,
                                                   string name,
                                                   string type,
                                                   DbTransaction transaction = null);
    }
}
