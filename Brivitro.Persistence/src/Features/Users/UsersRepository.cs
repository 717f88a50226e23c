/*
 * Answers whether a user id counts as active by looking for a matching license record.
 */
using System.Threading;
using System.Threading.Tasks;
using Brivitro.UserContext.Features.RepositoryConnection;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Users;

public class UsersRepository : IUsersRepository
{
    private readonly CustomRepositoryContext _customRepositoryContext;

    public UsersRepository(CustomRepositoryContext customRepositoryContext)
    {
        _customRepositoryContext = customRepositoryContext;
    }

    public async Task<bool> IsActiveUserAsync(int userId, CancellationToken cancellationToken = default)
    {
        // Compares the user id with LicenseId and excludes rows whose Deleted is true; AnyAsync
        // checks existence in the database without loading rows.
        return await _customRepositoryContext.Licenses.AnyAsync(license => license.LicenseId == userId && license.Deleted != true, cancellationToken);
    }
}
