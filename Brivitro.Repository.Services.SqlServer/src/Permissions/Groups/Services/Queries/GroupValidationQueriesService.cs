/*
 * Answers the queries that group validation needs. One checks whether a name is already used by a
 * group other than the given one. The other asks the admin users query service whether an admin
 * remains when a group is removed.
 */
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Groups.Services.Queries;

public class
    GroupValidationQueriesService : BaseService, IGroupValidationQueryService
{
    private readonly IAdminUsersQueryService usersByRoleActionsQueryService;

    public GroupValidationQueriesService(RepositoryDbContext repositoryContext, IAdminUsersQueryService usersByRoleActionsQueryService) : base(repositoryContext)
    {
        this.usersByRoleActionsQueryService = usersByRoleActionsQueryService;
    }

    public async Task<bool> Exists(string name, int? id = null)
    {
        // When id is null the comparison uses -1, so every group with the name counts. With an id,
        // that group is left out, so an update may keep its own name. For example, Exists("Ops",
        // 4) is false when only group 4 is named Ops.
        return await RepositoryContext.UserGroups.AnyAsync(x =>
            x.Name.Equals(name) && (id ?? -1) != x.UserGroupId);
    }

    public async Task<bool> HasAdminOutsideGroup(int id)
    {
        // The answer comes straight from AnyAdminUsersOnGroupRemove for the same group id.
        return await usersByRoleActionsQueryService.AnyAdminUsersOnGroupRemove(id);
    }
}
