/*
 * Checks that a login is free for a new user: it fails for a null or empty login and for any login
 * that matches an existing Licenses row through FilterByLogin.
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
public class UserCreateValidationService : BaseService, IUserCreateValidationService
{
    public UserCreateValidationService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }

    public async Task<bool> IsValid(string login, int? id)
    {
        // The empty check short-circuits, so no query is sent for a null or empty login.
        return !string.IsNullOrEmpty(login) && 
            !await RepositoryContext.Licenses.FilterByLogin(login).AnyAsync();
    }
}
