/*
 * A value validator that accepts any value without inspecting it, returning an already completed
 * task that holds true.
 */
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue;

public class AlwaysValidCustomFieldValidator : ICustomFieldValueValidator
{
    public Task<bool> ValidateAsync(string value, CancellationToken cancellationToken = default)
    {
        return Task.FromResult(true);
    }
}
