/*
 * Resolves permissions for a table-change record by mapping its id to the owning table and then
 * reusing that table's permissions. Both public methods share GetTableId, which queries
 * RepositoryDbContext directly, while permission data comes from the unit of work held by the base
 * class. A change id with no matching row gives table id 0, which the object lookup routes to
 * ThrowInvalidObjectId and the user lookup answers with an empty list.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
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
    public class TableChangesPermissionSerivce : BaseObjectPermissionService, ITableChangesPermissionSerivce
    {
        private readonly RepositoryDbContext repositoryDbContext;
        public TableChangesPermissionSerivce(IUnitOfWork unitOfWork, RepositoryDbContext repositoryDbContext) : base(unitOfWork)
        {
            this.repositoryDbContext = repositoryDbContext;
        }

        public async override Task<IPermissionsFull> GetObjectPermissionsAsync(int tablesChangesId)
        {
            // For example, a change row with Id 15 and TableId 4 resolves to the permissions of
            // table 4.
            var tableId = await GetTableId(tablesChangesId);
            if (tableId == 0)
            {
                ThrowInvalidObjectId();
            }

            return await unitOfWork.TablePermissionsRepository.GetTablePermissionsByCurrentUserIdAsync(tableId);
        }

        public async Task<IEnumerable<int>> GetPermittedUsersAsync(int tablesChangesId, params RoleActionType.RoleAction[] roleActions)
        {
            var tableId = await GetTableId(tablesChangesId);
            if (tableId == 0)
            {
                // An unknown change id returns no users here instead of calling
                // ThrowInvalidObjectId.
                return Enumerable.Empty<int>();
            }
            var tablePermissions = await unitOfWork.TablePermissionsRepository.GetTablePermissionsCollectionAsync(tableId);
            return tablePermissions.GetValidUsers(roleActions);
        }

        private Task<int> GetTableId(int tablesChangesId)
        {
            // Projecting to the int column makes FirstOrDefaultAsync return 0 when no row matches,
            // so 0 doubles as the not-found marker.
            return repositoryDbContext.TablesChanges.Where(x => x.Id == tablesChangesId)
                .Select(x => x.TableId)
                .FirstOrDefaultAsync();
        }
    }
}
