/*
 * Builds one shared JoinIncludesManager that pairs an entity type and an ObjectsJoins key with a
 * function adding Entity Framework Core Include chains to a query of that entity. Get creates and
 * fills the manager on its first call under a lock, then returns that same instance on every later
 * call. Entries cover glossary terms and mappings, custom fields, tables, procedures, columns and
 * table relations.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using System.Linq;
using Microsoft.EntityFrameworkCore;
using System;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;

namespace Brivitro.Repository.Services.JoinIncludes
{
    public static class JoinIncludesFactory
    {
        /// <summary>
        /// Guards the lazy creation in Get, so concurrent first callers cannot each build and fill
        /// their own manager.
        /// </summary>
        private static readonly object @lock = new object();

        /// <summary>
        /// Stays null until the first Get call; only Get assigns it.
        /// </summary>
        private static JoinIncludesManager Manager { get; set; }

        public static JoinIncludesManager Get()
        {
            // The lock is taken on every call, not just the first. Manager is assigned before its
            // registrations run, so a caller that read it outside the lock could get a manager
            // that is only partly filled.
            lock (@lock)
            {
                if (Manager == null)
                {
                    Manager = new JoinIncludesManager();
                    Manager.Register<GlossaryTerms>(ObjectsJoins.Glossary,
                        query => query.Include(x => x.Database));
                    Manager.Register<GlossaryTerms>(ObjectsJoins.EntryType,
                        query => query.Include(x => x.Type));
                    // ThenInclude continues only from the most recent Include, so Parent is
                    // included a second time to start a new path and load the parent's Database
                    // next to its Type.
                    Manager.Register<GlossaryTerms>(ObjectsJoins.ParentEntry,
                        query => query.Include(x => x.Parent)
                            .ThenInclude(x => x.Type)
                            .Include(x => x.Parent)
                            .ThenInclude(x => x.Database));
                    // Unlike the other entries, this function calls Load, which runs the query
                    // with these includes against the database as soon as the function is applied.
                    // It then returns a query with the same includes that has not been run yet.
                    Manager.Register<GlossaryMappings>(ObjectsJoins.EntryType,
                        query =>
                        {
                            query.Include(x => x.Term).ThenInclude(x => x.Type).Load();
                            return query.Include(x => x.Term)
                                            .ThenInclude(x => x.Type);
                        });
                    Manager.Register<CustomFields>(ObjectsJoins.CustomFieldClass,
                        query => query.Include(x => x.CustomFieldClass));
                    Manager.Register<Tables>(ObjectsJoins.Database,
                        query => query.Include(x => x.Database));
                    Manager.Register<Tables>(ObjectsJoins.Columns,
                        query => query.Include(x => x.Columns));
                    // Loads three levels: each column, its unique-constraint column rows, and the
                    // constraint each of those rows points to.
                    Manager.Register<Tables>(ObjectsJoins.ColumnsKeys,
                        query => query
                        .Include(x => x.Columns)
                        .ThenInclude(x => x.UniqueConstraintsColumns)
                        .ThenInclude(x => x.UniqueConstraint));
                    Manager.Register<Tables>(ObjectsJoins.Keys,
                        query => query.Include(x => x.UniqueConstraints));
                    Manager.Register<Tables>(ObjectsJoins.TableStats,
                        query => query.Include(x => x.TablesStats));
                    Manager.Register<Procedures>(ObjectsJoins.Database,
                        query => query.Include(x => x.Database));
                    // The Columns and HasColumns keys register the same include of InverseParent
                    // for columns.
                    Manager.Register<Columns>(ObjectsJoins.Columns,
                        query => query.Include(x => x.InverseParent));
                    Manager.Register<Columns>(ObjectsJoins.HasColumns,
                        query => query.Include(x => x.InverseParent));
                    Manager.Register<Columns>(ObjectsJoins.ParentColumn,
                        query => query.Include(x => x.Parent));
                    Manager.Register<Columns>(ObjectsJoins.ParentDatabaseObject,
                        query => query.Include(x => x.Table));
                    Manager.Register<Columns>(ObjectsJoins.ParentDatabaseObjectWithDatabase,
                        query => query.Include(x => x.Table)
                        .ThenInclude(x => x.Database));
                    Manager.Register<Columns>(ObjectsJoins.RelationshipsReferenced,
                        query => query.Include(x => x.TablesRelationsColumnsColumnFk));
                    Manager.Register<Columns>(ObjectsJoins.RelationshipsReferencing,
                        query => query.Include(x => x.TablesRelationsColumnsColumnPk));
                    Manager.Register<Columns>(ObjectsJoins.LinkedLookups,
                        query => query.Include(x => x.Lookup));
                    // Loads both related tables, FkTable and PkTable, each with its columns, their
                    // unique-constraint column rows and the constraints themselves.
                    Manager.Register<TablesRelations>(ObjectsJoins.RelationshipColumnPairsColumnsKeys,
                        query => query.Include(x => x.FkTable).ThenInclude(x => x.Columns)
                        .ThenInclude(x => x.UniqueConstraintsColumns).ThenInclude(x => x.UniqueConstraint)
                        .Include(x => x.PkTable).ThenInclude(x => x.Columns)
                        .ThenInclude(x => x.UniqueConstraintsColumns).ThenInclude(x => x.UniqueConstraint)
                        );
                    // Registers the same include chain as RelationshipColumnPairsColumnsKeys,
                    // under a different key.
                    Manager.Register<TablesRelations>(ObjectsJoins.RelationshipColumnPairsColumnsKeysColumns,
                        query => query.Include(x => x.FkTable).ThenInclude(x => x.Columns)
                        .ThenInclude(x => x.UniqueConstraintsColumns).ThenInclude(x => x.UniqueConstraint)
                        .Include(x => x.PkTable).ThenInclude(x => x.Columns)
                        .ThenInclude(x => x.UniqueConstraintsColumns).ThenInclude(x => x.UniqueConstraint)
                        );
                    Manager.Register<TablesRelations>(ObjectsJoins.ForeignDatabaseObjectColumns,
                        query => query.Include(x => x.FkTable)
                        .ThenInclude(x => x.Columns));
                    // Same chain as the FkTable half of the relationship column-pair entries,
                    // applied to the foreign side only.
                    Manager.Register<TablesRelations>(ObjectsJoins.ForeignDatabaseObjectColumnsKeys,
                        query => query.Include(x => x.FkTable).ThenInclude(x => x.Columns)
                        .ThenInclude(x => x.UniqueConstraintsColumns).ThenInclude(x => x.UniqueConstraint));
                    Manager.Register<TablesRelations>(ObjectsJoins.PrimaryDatabaseObjectColumns,
                        query => query.Include(x => x.PkTable)
                        .ThenInclude(x => x.Columns));
                    Manager.Register<TablesRelations>(ObjectsJoins.PrimaryDatabaseObjectColumnsKeys,
                        query => query.Include(x => x.PkTable).ThenInclude(x => x.Columns)
                    .ThenInclude(x => x.UniqueConstraintsColumns).ThenInclude(x => x.UniqueConstraint));
                }

                // Returned while the lock is still held, so the caller always gets a manager with
                // every registration done.
                return Manager;
            }
        }
    }
}
