using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Helpers.CustomFields
{
    public static class CustomFieldNames
    {
        /// <summary>
        /// Number of custom field columns (field1 ... field100) on every object table of the repository.
        /// </summary>
        public const int CustomFieldsCount = 100;

        /// <summary>
        /// The custom field column names in slot order: "field1", "field2" ... "field100".
        /// </summary>
        public static readonly IReadOnlyList<string> AllCustomFieldNames =
            Enumerable.Range(1, CustomFieldsCount).Select(i => $"field{i}").ToList();
    }
}
