/*
 * Exposes procedure permissions by handing procedure ids straight to the procedure permissions
 * repository from the shared unit of work, with no lookups of its own. The per-user reads cover
 * one procedure or many. The permitted-user query narrows the procedure's permission collection to
 * user ids through GetValidUsers with the requested role actions.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Permissions.Services.Assets
{
    public class ProcedureEntityPermissionService : BaseObjectPermissionService, IProcedureEntityPermissionService
    {
        public ProcedureEntityPermissionService(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
        public override Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsAsync(IEnumerable<int> ids)
        {
            // A null or empty id list returns a completed empty result, so the repository is not
            // queried with nothing to match.
            if (ids == null || ids.Any() == false)
            {
                return Task.FromResult(Enumerable.Empty<PermissionsObjectFullModel>());
            }

            // The repository's task is returned without awaiting, so its exceptions reach the
            // caller only when that task is awaited.
            return unitOfWork.ProcedurePermissionsRepository.GetProceduresPermissionsByCurrentUserIdAsync(ids);
        }

        public async override Task<IPermissionsFull> GetObjectPermissionsAsync(int procedureId)
        {
            return await unitOfWork.ProcedurePermissionsRepository.GetProcedurePermissionsByCurrentUserIdAsync(procedureId);
        }
        public async Task<IEnumerable<int>> GetPermittedUsersAsync(int procedureId, params RoleActionType.RoleAction[] roleActions)
        {
            return (await unitOfWork.ProcedurePermissionsRepository.GetProcedurePermissionsCollectionAsync(procedureId))
                .GetValidUsers(roleActions);
        }
    }
}
