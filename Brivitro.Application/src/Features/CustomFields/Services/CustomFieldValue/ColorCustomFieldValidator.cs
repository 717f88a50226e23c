/*
 * Accepts a colour value only when it equals the key of an entry returned by
 * ERDColorsEnum.GetAll(false), compared as exact strings. The result comes back in an already
 * completed task.
 */
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue;

internal class ColorCustomFieldValidator : ICustomFieldValueValidator
{
    public Task<bool> ValidateAsync(string value, CancellationToken cancellationToken = default)
    {
        return Task.FromResult(
            ERDColorsEnum.GetAll(false)
                .Select(color => color.Key)
                .Any(option => option == value));
    }
}
