/*
 * Decides whether a table's parent, foreign or primary database object should be built and, if so,
 * gathers the table-level joins for the builder. JoinBaseDatabaseObject accepts an enum array of
 * any type and converts it to ObjectsJoins. GetTableDatabaseJoin maps the database and description
 * flags onto TablesJoins values, which are merged with the joins converted for the foreign and
 * primary contexts.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.Builders;
using Brivitro.Repository.Services.Features.DatabaseObjects.Tables.DTO;
using static Brivitro.Repository.Services.JoinDefinitions.BaseObjectJoins;
using static Brivitro.Repository.Services.JoinDefinitions.TablesJoinsEnum;
using Brivitro.Repository.Services.Tools;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Repository.Services.JoinMethods
{
    public class TableViewParentJoinMethod
    {
        public TablesEntityDTO JoinBaseDatabaseObject<T>(Tables data, bool showSchema, T[] join,
            bool applyForForeignObject, bool applyForPrimaryObject) where T : struct, System.Enum
        {
            // Because && binds tighter than ||, the foreign and primary checks count only when
            // their apply flag is true, while ParentDatabaseObject alone is enough to trigger the
            // build.
            if (EnumTools.HasAnyItem(EnumTools.Convert<T, ObjectsJoins>(join), ObjectsJoins.ParentDatabaseObject) ||
                applyForForeignObject && EnumTools.HasAnyItem(EnumTools.Convert<T, ObjectsJoins>(join),
                    ObjectsJoins.ForeignDatabaseObject) ||
                applyForPrimaryObject && EnumTools.HasAnyItem(EnumTools.Convert<T, ObjectsJoins>(join),
                    ObjectsJoins.PrimaryDatabaseObject))
            {
                // The helper returns null when nothing matched, and the empty-array fallback keeps
                // Union from receiving null.
                var databaseTablesJoins = GetTableDatabaseJoin(join) ?? [];
                var foreignDatabaseJoins =
                    EnumTools.ConvertForContext<T, TablesJoins>(join, ObjectsJoins.ForeignDatabaseObject);
                var primaryDatabaseJoins =
                    EnumTools.ConvertForContext<T, TablesJoins>(join, ObjectsJoins.PrimaryDatabaseObject);

                // Union drops duplicates and keeps first-seen order, so a join produced by both
                // the helper and a context conversion is passed only once.
                return new TablesEntityDTOBuilderObsolete().Build(data, showSchema,
                    join: databaseTablesJoins.Union(foreignDatabaseJoins).Union(primaryDatabaseJoins).ToArray());
            }

            // Null means no parent, foreign or primary object is requested, and the builder is not
            // called.
            return null;
        }

        private TablesJoins[] GetTableDatabaseJoin<T>(T[] join) where T : struct, System.Enum
        {
            List<TablesJoins> result = new List<TablesJoins>();
            var convertedJoin = EnumTools.Convert<T, ObjectsJoins>(join);

            if (EnumTools.HasAnyItem(convertedJoin,
                ObjectsJoins.ParentDatabaseObjectWithDatabase,
                ObjectsJoins.ForeignDatabaseObjectWithDatabase,
                ObjectsJoins.PrimaryDatabaseObjectWithDatabase))
            {
                result.Add(TablesJoins.Database);
            }

            if (EnumTools.HasAnyItemExact(convertedJoin,
                ObjectsJoins.ParentDatabaseObjectDescriptionFormatted,
                ObjectsJoins.ParentDatabaseObjectWithDatabaseDescriptionFormatted))
            {
                result.Add(TablesJoins.DescriptionFormatted);
            }

            if (EnumTools.HasAnyItemExact(convertedJoin,
                ObjectsJoins.ParentDatabaseObjectDescriptionPlain,
                ObjectsJoins.ParentDatabaseObjectWithDatabaseDescriptionPlain,
                ObjectsJoins.DescriptionPlain))
            {
                result.Add(TablesJoins.DescriptionPlain);
            }

            if (EnumTools.HasAnyItemExact(convertedJoin,
                ObjectsJoins.ParentDatabaseObjectDescriptionPlainShort,
                ObjectsJoins.ParentDatabaseObjectWithDatabaseDescriptionPlainShort,
                ObjectsJoins.DescriptionPlainShort))
            {
                result.Add(TablesJoins.DescriptionPlainShort);
            }

            // An empty list becomes null here, which the caller replaces with an empty array.
            return result.Count != 0 ? result.ToArray() : null;
        }
    }
}
