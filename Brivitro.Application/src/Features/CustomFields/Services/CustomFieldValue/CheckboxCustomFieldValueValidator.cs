/*
 * Accepts a checkbox value only when it is exactly the uppercase string Y or N; lowercase, empty
 * or any other text fails.
 */
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue;

internal class CheckboxCustomFieldValueValidator : ICustomFieldValueValidator
{
    public Task<bool> ValidateAsync(string value, CancellationToken cancellationToken = default)
    {
        return Task.FromResult(value is "Y" or "N");
    }
}
