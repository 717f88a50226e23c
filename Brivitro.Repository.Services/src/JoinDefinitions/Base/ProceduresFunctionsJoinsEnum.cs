/*
 * Lists the related data that can be requested alongside procedures and functions, with an
 * extension that tests a requested set of joins for given values by handing the work to EnumTools.
 */
using Brivitro.Repository.Services.JoinIncludes;
using Brivitro.Repository.Services.Tools;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.JoinDefinitions.Base
{
    public static class ProceduresFunctionsJoinsEnum
    {
        public enum ProceduresFunctionsJoins
        {
            Database,
            CustomFields,
            CustomFieldDefinition,
            CustomFieldDefinitionCustomFieldClass,
            CustomFieldDefinitionDefinitionValues,
            DescriptionFormatted,
            DescriptionPlain,
            DescriptionPlainShort,
            Parameters,
            Dependencies,
            Script,
            SchemaChanges,
            Metadata,
            GlossaryEntriesEntryType
        }

        /// <summary>
        /// Lets callers write joins.HasAnyItem(...) on an array of these values, while the matching
        /// itself is left to EnumTools.
        /// </summary>
        public static bool HasAnyItem(this ProceduresFunctionsJoins[] array, params ProceduresFunctionsJoins[] items)
            => EnumTools.HasAnyItem(array, items);
    }
}
