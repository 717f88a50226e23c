/*
 * Declares the dependency reads for a documentation: what an object uses and what uses it, the
 * relations on each side, and the triggers on the uses side. The uses queries identify the object
 * by referencing server, database, schema, name and type, and the used-by queries by the
 * referenced parts. Each member takes an optional DbTransaction defaulting to null.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Dependencies;

namespace Brivitro.Data.Base.Interfaces.Select.Dependencies
{
    public interface IDependenciesCommands
    {
        List<UsesDependencyObject> GetUses(int documentationId, string referencingServer,
            string referencingDatabase, string referencingSchema, string referencingName, string referencingType,
            DbTransaction transaction = null);

        /// <summary>
        /// Takes a referencingType, not a referenced one, plus notWithStatus as an extra string
        /// filter.
        /// </summary>
        List<UsedByDependencyObject> GetUsedBy(int documentationId, string referencedServer,
            string referencedDatabase, string referencedSchema, string referencedName,
            string referencingType, string notWithStatus, DbTransaction transaction = null);

        /// <summary>
        /// objectId is nullable here and in GetRelationsForUsedBy, but a required int in
        /// GetTriggersForUses.
        /// </summary>
        List<RelationDependencyObject> GetRelationsForUses(int documentationId, int? objectId, string referencingServer,
            string referencingDatabase, string referencingSchema, string referencingName, string referencingType,
            DbTransaction transaction = null);

        List<RelationDependencyObject> GetRelationsForUsedBy(int documentationId, int? objectId, string referencedServer,
            string referencedDatabase, string referencedSchema, string referencedName, string referencedType,
            DbTransaction transaction = null);

        List<TriggerUsesDependencyObject> GetTriggersForUses(int documentationId, int objectId,
            string referencingServer, string referencingDatabase, string referencingSchema, string referencingName,
            string referencingType, DbTransaction transaction = null);
    }
}
