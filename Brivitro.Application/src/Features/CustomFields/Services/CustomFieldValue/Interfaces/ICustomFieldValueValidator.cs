/*
 * Checks asynchronously whether a raw string value is acceptable for a custom field.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
public interface ICustomFieldValueValidator
{
    Task<bool> ValidateAsync(string value, CancellationToken cancellationToken = default);
}
