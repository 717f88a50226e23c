/*
 * Confirms that a login belongs to the user being updated: the result is true only when an id is
 * given, the login is non-empty, and a Licenses row matched by FilterByLogin has that id.
 */
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.Repository.Services.Features.Users.Extensions;
using Brivitro.Repository.Services.SqlServer.Services;
using System;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services.Validation;
public class UserUpdateValidationService : BaseService, IUserUpdateValidationService
{
    public UserUpdateValidationService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public async Task<bool> IsValid(string login, int? id)
    {
        // The null check comes first, so id.Value is read only when an id is present, and no query
        // runs otherwise.
        return id != null && 
            !string.IsNullOrEmpty(login) && 
            await RepositoryContext.Licenses.FilterByLogin(login).AnyAsync(x => x.LicenseId == id.Value);
    }
}
