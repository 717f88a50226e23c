/*
 * Checks permissions for a procedure change by the rules of the procedure it belongs to. Each
 * public method first maps the change id to its ProcedureId and then asks the unit of work's
 * procedure permission repository, which comes through the BaseObjectPermissionService base. The
 * change record is used only to find the owning procedure.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Services;
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Persistence;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects
{
    public class ProcedureChangesPermissionSerivce : BaseObjectPermissionService, IProcedureChangesPermissionService
    {
        private readonly RepositoryDbContext repositoryDbContext;

        public ProcedureChangesPermissionSerivce(RepositoryDbContext repositoryContext, IUnitOfWork unitOfWork) : base(unitOfWork)
        {
            this.repositoryDbContext = repositoryContext;
        }

        public override async Task<IPermissionsFull> GetObjectPermissionsAsync(int procedureChangesId)
        {
            // FirstOrDefaultAsync on an int projection yields 0 when no change row matches, so 0
            // stands for an unknown change id.
            var procedureId = await GetProcedureId(procedureChangesId);
            if (procedureId == 0)
            {
                // An unknown change id goes to ThrowInvalidObjectId before any permission lookup
                // is attempted.
                ThrowInvalidObjectId();
            }
            return await unitOfWork.ProcedurePermissionsRepository.GetProcedurePermissionsByCurrentUserIdAsync(procedureId);
        }

        public async Task<IEnumerable<int>> GetPermittedUsersAsync(int procedureChangesId, params Brivitro.Persistence.Common.Enums.RoleActionType.RoleAction[] roleActions)
        {
            var procedureId = await GetProcedureId(procedureChangesId);
            if (procedureId == 0)
            {
                // Unlike GetObjectPermissionsAsync, an unknown change id gives an empty list here
                // rather than an error.
                return Enumerable.Empty<int>();
            }
            var permissions = await unitOfWork.ProcedurePermissionsRepository.GetProcedurePermissionsCollectionAsync(procedureId);
            // The whole permission collection of the procedure is loaded, and GetValidUsers picks
            // out the users for the requested actions.
            return permissions.GetValidUsers(roleActions);
        }

        private Task<int> GetProcedureId(int procedureChangesId)
        {
            // Only ProcedureId is projected, so a single column is read for the first matching
            // change row.
            return repositoryDbContext.ProceduresChanges.Where(x => x.Id == procedureChangesId).Select(x => x.ProcedureId).FirstOrDefaultAsync();
        }
    }
}
