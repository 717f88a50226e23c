/*
 * Gives triggers the permissions of the table they belong to, since the trigger's own id never
 * reaches a permissions repository. The single-trigger methods first map the trigger to its table
 * id through the injected context. They then call the table permissions repository on the shared
 * unit of work. The multi-object read skips that mapping and expects table ids.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence;
using static Brivitro.Persistence.Common.Enums.RoleActionType;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence.Common.Enums;

namespace Brivitro.Application.Features.Permissions.Services.Assets
{
    public class TriggersPermissionService : BaseObjectPermissionService, ITriggersPermissionService
    {
        /// <summary>
        /// Used only by GetTableId to map a trigger to its table.
        /// </summary>
        private readonly RepositoryDbContext repositoryDbContext;
        public TriggersPermissionService(IUnitOfWork unitOfWork, RepositoryDbContext repositoryDbContext) : base
            (unitOfWork)
        {
            this.repositoryDbContext = repositoryDbContext;
        }

        /// <summary>
        /// The ids here are table ids, not trigger ids: they go unchanged to the table repository,
        /// so callers must resolve triggers to tables first.
        /// </summary>
        public override Task<IEnumerable<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsObjectFullModel>>
            GetObjectsFullPermissionsAsync(IEnumerable<int> tableIds)
        {
            if (tableIds == null || tableIds.Any() == false)
            {
                return Task.FromResult(Enumerable.Empty<Brivitro.Repository.EntityFrameworkModel.Models.PermissionsObjectFullModel>());
            }

            return unitOfWork.TablePermissionsRepository.GetTablesPermissionsByCurrentUserIdAsync(tableIds);
        }

        public async override Task<IPermissionsFull> GetObjectPermissionsAsync(int triggerId)
        {
            var tableId = await GetTableId(triggerId);

            // 0 stands for "no such trigger", because FirstOrDefaultAsync on an int projection
            // returns 0 when no row matches. For example, an unknown triggerId 42 gives 0 and goes
            // to ThrowInvalidObjectId.
            if (tableId == default)
            {
                ThrowInvalidObjectId();
            }

            return await unitOfWork.TablePermissionsRepository.GetTablePermissionsByCurrentUserIdAsync(tableId);
        }
        public async Task<IEnumerable<int>> GetPermittedUsersAsync(int triggerId, params RoleActionType.RoleAction[] roleActions)
        {
            var tableId = await GetTableId(triggerId);

            // The same 0 check here returns an empty user list instead of going to
            // ThrowInvalidObjectId.
            if (tableId == default)
            {
                return Enumerable.Empty<int>();
            }

            // Reads all permission entries of the owning table and keeps the user ids that
            // GetValidUsers accepts for roleActions.
            return (await unitOfWork.TablePermissionsRepository.GetTablePermissionsCollectionAsync(tableId))
                .GetValidUsers(roleActions);
        }

        /// <summary>
        /// Returns the TableId of the matching trigger, or 0 when none matches, which both callers
        /// treat as missing.
        /// </summary>
        private async Task<int> GetTableId(int triggerId)
        {
            return await this.repositoryDbContext.Triggers
                .Where(t => t.TriggerId == triggerId)
                .Select(t => t.TableId)
                .FirstOrDefaultAsync();
        }
    }
}
