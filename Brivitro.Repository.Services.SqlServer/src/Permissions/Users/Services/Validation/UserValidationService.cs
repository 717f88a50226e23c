/*
 * Existence checks for users that treat a soft-deleted row as missing. A missing user raises
 * ObjectNotFoundException with the id in the message.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Services;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services.Validation;
public class UserValidationService : BaseService, IUserValidationService
{
    public UserValidationService(RepositoryDbContext repositoryContext) : base(repositoryContext)
    {
    }
    
    public async Task Validate(int userID)
    {
        if (!await Exists(userID))
            throw new ObjectNotFoundException($"User with ID {userID} does not exist.");
    }

    /// <summary>
    /// Checks an object the caller has already loaded, so no database query is made.
    /// </summary>
    public void Validate(object user, int userID)
    {
        if (user == null)
            throw new ObjectNotFoundException($"User with ID {userID} does not exist.");
    }

    public async Task<bool> Exists(int id)
    {
        // Deleted != true keeps rows where Deleted is false, and also rows where it is null if the
        // column allows nulls.
        return await RepositoryContext.Licenses.AnyAsync(x => x.LicenseId == id && x.Deleted != true);
    }
}
