/*
 * Accepts comma-separated entries only when each trimmed entry is shorter than 100 characters, so
 * 99 passes and 100 fails.
 */
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue
{
    public class MaxSizeCustomFieldOpenValidator : ICustomFieldValueValidator
    {
        public Task<bool> ValidateAsync(string value, CancellationToken cancellationToken = default)
            => Task.FromResult(value.Split(",").All(x => x.Trim().Length < 100));
    }
}
