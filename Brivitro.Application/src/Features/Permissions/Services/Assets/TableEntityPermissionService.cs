/*
 * Exposes table permissions by forwarding table ids to the table permissions repository on the
 * shared unit of work, with no lookups of its own. Reads for one table or many are scoped to the
 * current user. The permitted-user query filters the table's whole permission collection to user
 * ids through GetValidUsers with the requested role actions.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Permissions.Services.Assets
{
    public class TableEntityPermissionService : BaseObjectPermissionService, ITableEntityPermissionService
    {
        public TableEntityPermissionService(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        public override Task<IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsObjectFullModel>>
            GetObjectsFullPermissionsAsync(IEnumerable<int> tableIds)
        {
            // With null or no ids the result is an empty sequence and the repository is skipped.
            if (tableIds == null || tableIds.Any() == false)
            {
                return Task.FromResult(Enumerable.Empty<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsObjectFullModel>());
            }

            // Returned without awaiting, so failures surface when the caller awaits the task.
            return unitOfWork.TablePermissionsRepository.GetTablesPermissionsByCurrentUserIdAsync(tableIds);
        }

        public async override Task<IPermissionsFull> GetObjectPermissionsAsync(int tableId)
        {
            return await unitOfWork.TablePermissionsRepository.GetTablePermissionsByCurrentUserIdAsync(tableId);
        }
        public async Task<IEnumerable<int>> GetPermittedUsersAsync(int tableId, params RoleActionType.RoleAction[] roleActions)
        {
            // Uses every permission entry for the table, not only the current user's, keeping the
            // ids GetValidUsers accepts for roleActions.
            return (await unitOfWork.TablePermissionsRepository.GetTablePermissionsCollectionAsync(tableId))
                .GetValidUsers(roleActions);
        }
    }
}
