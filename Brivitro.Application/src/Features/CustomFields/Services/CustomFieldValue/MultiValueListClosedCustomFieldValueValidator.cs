/*
 * Accepts several comma-separated values only when every one of them equals one of the
 * definition's options.
 */
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue
{
    internal class MultiValueListClosedCustomFieldValueValidator : ICustomFieldValueValidator
    {
        private readonly string _definition;

        public MultiValueListClosedCustomFieldValueValidator(string definition)
        {
            _definition = definition;
        }

        public Task<bool> ValidateAsync(string value, CancellationToken cancellationToken = default)
        {
            // Both sides are split without trimming or dropping empty entries. With "a,b", the
            // value "a,b" passes, but "a, b" fails on " b". An empty part passes only when the
            // definition itself has an empty entry.
            var options = _definition.Split(',');
            var valueResult = value.Split(',').All(splitValue => options.Any(option => option == splitValue));
            return Task.FromResult(valueResult);
        }
    }
}
