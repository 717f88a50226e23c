/*
 * Resolves permissions for a trigger-change record by mapping its id through TriggersChanges to
 * the owning table, then reading that table's permissions from the unit of work. Both public
 * methods rely on GetTableId and treat a result of 0 as an unknown id. Unlike the table-change
 * service, both paths here call ThrowInvalidObjectId for an unknown id, the user lookup included.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Services;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects
{

    public class TriggerChangesPermissionSerivce : BaseObjectPermissionService, ITriggerChangesPermissionSerivce
    {
        private readonly RepositoryDbContext repositoryDbContext;
        public TriggerChangesPermissionSerivce(IUnitOfWork unitOfWork, RepositoryDbContext repositoryDbContext) : base(unitOfWork)
        {
            this.repositoryDbContext = repositoryDbContext;
        }

        public async override Task<IPermissionsFull> GetObjectPermissionsAsync(int triggerId)
        {

            // A trigger change with TableId 7 yields the same permissions as table 7 itself.
            var tableId = await GetTableId(triggerId);
            if (tableId == 0)
            {
                ThrowInvalidObjectId();
            }

            return await unitOfWork.TablePermissionsRepository.GetTablePermissionsByCurrentUserIdAsync(tableId);
        }

        public async Task<IEnumerable<int>> GetPermittedUsersAsync(int triggerId, params RoleActionType.RoleAction[] roleActions)
        {
            var tableId = await GetTableId(triggerId);
            if (tableId == 0)
            {
                ThrowInvalidObjectId();
            }
            // The table's full permissions collection is loaded so that GetValidUsers can filter
            // it by the requested role actions.
            var tablePermissions = await unitOfWork.TablePermissionsRepository.GetTablePermissionsCollectionAsync(tableId);
            return tablePermissions.GetValidUsers(roleActions);
        }

        private Task<int> GetTableId(int triggerId)
        {
            // As in the table-change lookup, the int projection makes a missing row come back as
            // 0.
            return repositoryDbContext.TriggersChanges.Where(x => x.Id == triggerId)
                  .Select(x => x.TableId)
                  .FirstOrDefaultAsync();
        }
    }
}
