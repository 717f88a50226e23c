/*
 * Returns the RoleActions rows for a role as an unexecuted IQueryable, so callers can add to the
 * query or run it with ToListAsync.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.RoleActions.Interfaces.Queries;
using Brivitro.Repository.Services.SqlServer.Services;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.RoleActions.Services
{
    public class RoleActionsQueryService : BaseService, IRoleActionsQueryService
    {
        public RoleActionsQueryService(RepositoryDbContext repositoryContext) : base(repositoryContext) { }

        public IQueryable<EntityFrameworkModel.Models.RoleActions> GetRoleActionsByRoleId(int roleId)
        {
            // Nothing reaches the database here, and an unknown roleId yields an empty sequence
            // once the query runs.
            return RepositoryContext.RoleActions.Where(x => x.RoleId == roleId);
        }
    }
}
