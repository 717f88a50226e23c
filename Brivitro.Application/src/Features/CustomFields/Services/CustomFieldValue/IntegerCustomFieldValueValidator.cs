/*
 * Accepts a value only when its whole text is a decimal integer with an optional minus sign.
 */
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using System.Text.RegularExpressions;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue
{
    internal partial class IntegerCustomFieldValueValidator : ICustomFieldValueValidator
    {
        // Matches any integer, optionally negative, without leading zeros
        [GeneratedRegex(@"^-?(0|[1-9]\d*)$")]
        private static partial Regex IntegerCustomFieldValueRegex();

        public Task<bool> ValidateAsync(string value, CancellationToken cancellationToken = default)
        {
            // The pattern does not limit length, so digits beyond the int range still pass, and
            // "-0" matches. A null value makes IsMatch throw.
            var result = IntegerCustomFieldValueRegex().IsMatch(value);
            return Task.FromResult(result);
        }
    }
}
