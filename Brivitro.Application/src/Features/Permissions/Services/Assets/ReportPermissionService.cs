/*
 * Exposes report permissions by passing report ids directly to the report permissions repository
 * on the shared unit of work. Single-report and multi-report reads are scoped to the current user.
 * The permitted-user query filters the report's full permission collection to user ids through
 * GetValidUsers with the given role actions.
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
    public class ReportPermissionService : BaseObjectPermissionService, IReportPermissionService
    {
        public ReportPermissionService(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
        public async override Task<IPermissionsFull> GetObjectPermissionsAsync(int reportId)
        {
            return await unitOfWork.ReportPermissionsRepository.GetReportPermissionsByCurrentUserIdAsync(reportId);
        }
        public async Task<IEnumerable<int>> GetPermittedUsersAsync(int reportId, params RoleActionType.RoleAction[] roleActions)
        {
            // Reads every permission entry for the report, not just the current user's, then keeps
            // the user ids that GetValidUsers accepts for roleActions.
            return (await unitOfWork.ReportPermissionsRepository.GetReportPermissionsCollectionAsync(reportId))
                .GetValidUsers(roleActions);
        }
        public override Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsAsync(IEnumerable<int> ids)
        {
            // Null and empty id lists both short-circuit to an empty sequence without touching the
            // repository.
            if (ids == null || ids.Any() == false)
            {
                return Task.FromResult(Enumerable.Empty<PermissionsObjectFullModel>());
            }

            // Not awaited, so the repository's task is handed back unchanged.
            return unitOfWork.ReportPermissionsRepository.GetReportsPermissionsByCurrentUserIdAsync(ids);
        }
    }
}
