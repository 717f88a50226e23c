using System.Collections.Generic;

namespace Brivitro.Helpers.CustomFields
{
    public static class CustomFieldDateHelper
    {
        /// <summary>
        /// The display formats a date custom field may be given (values are stored as yyyy-MM-dd whatever the format).
        /// </summary>
        public static readonly IReadOnlyList<string> CustomFieldDateFormats = new[]
        {
            "yyyy-MM-dd", "dd-MM-yyyy", "MM-dd-yyyy", "dd.MM.yyyy", "dd/MM/yyyy", "MM/dd/yyyy", "yyyy/MM/dd",
        };
    }
}
