/*
 * Accepts a value only when it parses as an int and the users repository reports that id as an
 * active user. If parsing fails, the check stops there and the repository is never queried.
 */
using Brivitro.Application.Features.CustomFields.Services.CustomFieldValue.Interfaces;
using Brivitro.Persistence.Features.Users;

namespace Brivitro.Application.Features.CustomFields.Services.CustomFieldValue
{
    internal class UserCustomFieldValidator : ICustomFieldValueValidator
    {
        private IUsersRepository _usersRepository;

        public UserCustomFieldValidator(IUsersRepository usersRepository)
        {
            _usersRepository = usersRepository;
        }

        public async Task<bool> ValidateAsync(string value, CancellationToken cancellationToken = default)
            => int.TryParse(value, out int id) && await _usersRepository.IsActiveUserAsync(id, cancellationToken);
    }
}
