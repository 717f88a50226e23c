/*
 * Accepts a value only when it is a calendar date written in year-month-day form.
 */
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using System.Globalization;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue
{
    internal class DateCustomFieldValidator : ICustomFieldValueValidator
    {
        private const string DATE_FORMAT = "yyyy-MM-dd";
        public Task<bool> ValidateAsync(string value, CancellationToken cancellationToken = default)
        {
            // The match must be exact: a four-digit year with dashes, no time part and no
            // surrounding spaces, because DateTimeStyles.None allows no whitespace. A null value
            // returns false.
            bool result = DateTime.TryParseExact(value, DATE_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out _);
            return Task.FromResult(result);
        }
    }
}
