/*
 * Accepts a single value only when it is one of the options listed in the definition string.
 */
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue
{
    internal class ListClosedCustomFieldValueValidator : ICustomFieldValueValidator
    {
        private readonly string _definition;

        public ListClosedCustomFieldValueValidator(string definition)
        {
            _definition = definition;
        }

        public Task<bool> ValidateAsync(string value, CancellationToken cancellationToken = default)
        {
            // Options are compared exactly, with no trimming and no case folding. With "a,b", "b"
            // passes but " b" fails. An empty value never passes because empty entries are
            // removed.
            var valueResult = _definition.Split(',', StringSplitOptions.RemoveEmptyEntries).Any(option => option == value);
            return Task.FromResult(valueResult);
        }
    }

}
