/*
 * Checks permissions for a schema update through the database it targets. Both public methods look
 * up the update's DatabaseId by UpdateId, then query the data-source permission repository
 * inherited from BaseObjectPermissionService. Only a null id counts as missing here, while the
 * procedure and report change services test for 0. A missing id is refused for the current user's
 * permissions and gives no users when listing.
 */
using Brivitro.Application.Features.Permissions.Interfaces;
using Brivitro.Application.Features.Permissions.Services;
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
    public class SchemaUpdatePermissionService : BaseObjectPermissionService, ISchemaUpdatePermissionService
    {
        private readonly RepositoryDbContext repositoryDbContext;

        public SchemaUpdatePermissionService(RepositoryDbContext repositoryDbContext, IUnitOfWork unitOfWork) : base(unitOfWork)
        {
            this.repositoryDbContext = repositoryDbContext;
        }

        public override async Task<IPermissionsFull> GetObjectPermissionsAsync(int updateId)
        {
            var databaseId = await GetDatabaseId(updateId);
            // The check is HasValue, so a returned 0 would pass through as a real database id.
            if (!databaseId.HasValue)
            {
                ThrowInvalidObjectId();
            }
            // The permissions returned are the current user's on the whole database, used for this
            // update.
            return await unitOfWork.DataSourcePermissionsRepository.GetDatabasePermissionsByCurrentUserIdAsync(databaseId.Value);
        }

        public async Task<IEnumerable<int>> GetPermittedUsersAsync(int updateI, params Brivitro.Persistence.Common.Enums.RoleActionType.RoleAction[] roleActions)
        {
            var databaseId = await GetDatabaseId(updateI);
            if (!databaseId.HasValue)
            {
                // No resolved database means an empty result rather than an error.
                return Enumerable.Empty<int>();
            }
            var permissions = await unitOfWork.DataSourcePermissionsRepository.GetDatabasePermissionsCollectionAsync(databaseId.Value);
            // GetValidUsers filters the database's full permission collection by the requested
            // actions.
            return permissions.GetValidUsers(roleActions);
        }

        private async Task<int?> GetDatabaseId(int id)
        {
            // The match is on UpdateId rather than a primary Id column, and only DatabaseId of the
            // first match is read.
            return await repositoryDbContext.SchemaUpdates.Where(x => x.UpdateId == id).Select(x => x.DatabaseId).FirstOrDefaultAsync();
        }
    }
}
