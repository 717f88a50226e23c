/*
 * Guards against removing the last admin. Before a user is removed, it asks the admin query
 * service about that user id and throws a form error when the answer is false.
 */
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.SharedExceptions;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services.Validation;
public class UserLastAdminValidationService : BaseService, IUserLastAdminValidationService
{
    private readonly IAdminUsersQueryService usersByRoleActionsQueryService;

    public UserLastAdminValidationService(RepositoryDbContext repositoryContext, IAdminUsersQueryService usersByRoleActionsQueryService) : base(repositoryContext)
    {
        this.usersByRoleActionsQueryService = usersByRoleActionsQueryService;
    }

    public async Task ValidateLastAdmin(int userId)
    {
        if (!await usersByRoleActionsQueryService.AnyAdminUsersOnUserRemove(userId))
        {
            // The error is keyed "last_admin" and built in a fresh collection, so ThrowIfHasErrors
            // throws with this single entry.
            var errors = new BrivitroFormErrorsException();
            errors.Add("last_admin", "You can not remove last admin user.");
            errors.ThrowIfHasErrors();
        }
    }
}
