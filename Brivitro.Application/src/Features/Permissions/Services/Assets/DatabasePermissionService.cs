/*
 * Provides database-level permissions, all read from the unit of work's data source permissions
 * repository. It has the current-user lookups for one or many databases and the permitted-users
 * query shared with the other asset services. It also answers a documentation-view query for a set
 * of databases for the current user, returning IntResult rows. The factory routes schemas,
 * databases, glossaries and data source folders here.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Permissions.Services.Assets;

public class DatabasePermissionService : BaseObjectPermissionService, IDatabasePermissionService
{
    public DatabasePermissionService(IUnitOfWork unitOfWork)
        : base(unitOfWork) { }

    public override Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsAsync(IEnumerable<int> databaseIds)
    {
        // Empty or null input yields an empty sequence at once, skipping the query.
        if (databaseIds == null || !databaseIds.Any())
        {
            return Task.FromResult(Enumerable.Empty<PermissionsObjectFullModel>());
        }

        return this.unitOfWork.DataSourcePermissionsRepository
            .GetDatabasesPermissionsByCurrentUserIdAsync(databaseIds);
    }

    public override async Task<IPermissionsFull> GetObjectPermissionsAsync(int databaseId) =>
        await this.unitOfWork.DataSourcePermissionsRepository
        .GetDatabasePermissionsByCurrentUserIdAsync(databaseId);

    public async Task<IEnumerable<int>> GetPermittedUsersAsync(int databaseId, params RoleActionType.RoleAction[] roleActions)
    {
        // Loads the database's permission collection, which GetValidUsers filters by roleActions
        // into user ids.
        IEnumerable<IPermissionsFull> permissions = await this.unitOfWork.DataSourcePermissionsRepository
            .GetDatabasePermissionsCollectionAsync(databaseId);
        return permissions.GetValidUsers(roleActions);
    }

    public Task<IEnumerable<IntResult>> GetObjectsDocumentationViewPermissionsAsync(IEnumerable<int> databaseIds)
    {
        // Same empty-input guard as above, here returning empty IntResult rows.
        if (databaseIds == null || !databaseIds.Any())
        {
            return Task.FromResult(Enumerable.Empty<IntResult>());
        }

        return this.unitOfWork.DataSourcePermissionsRepository
            .GetDatabaseDocumentationViewByCurrentUserIdAsync(databaseIds);
    }
}
