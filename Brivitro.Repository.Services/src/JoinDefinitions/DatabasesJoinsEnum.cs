/*
 * Lists the related data that a database query can load, with Has flags next to the collections
 * they pair with, plus an extension that tests a requested join array for any of the given values.
 */
using Brivitro.Repository.Services.JoinDefinitions.Base;
using Brivitro.Repository.Services.JoinIncludes;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;

namespace Brivitro.Repository.Services.JoinDefinitions
{
    public static class DatabasesJoinsEnum
    {
        public enum DatabasesJoins
        {
            CustomFields,
            CustomFieldDefinition,
            CustomFieldDefinitionCustomFieldClass,
            CustomFieldDefinitionDefinitionValues,
            DescriptionFormatted,
            DescriptionPlain,
            DescriptionPlainShort,
            SchemaChanges,
            Metadata,
            HasTables,
            Tables,
            HasViews,
            Views,
            HasProcedures,
            Procedures,
            HasFunctions,
            Functions,
            HasStructures,
        }

        public static bool HasAnyItem<T>(this DatabasesJoins[] array, params DatabasesJoins[] items) where T : struct, Enum
        {
            // A null request array matches nothing.
            if (array == null)
                return false;

            // True when some element equals some item, so {Tables, Views} checked against Views
            // gives true, and an empty items list gives false.
            return array.Any(x => items.Any(y => x.Equals(y)));
        }
    }
}
