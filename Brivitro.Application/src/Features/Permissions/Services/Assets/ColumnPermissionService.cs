/*
 * Serves column permissions from the unit of work's column permissions repository. Per-column and
 * multi-column lookups are scoped to the current user, and the per-column lookup feeds the base
 * class's action checks. The permitted-users query reads the column's permission collection and
 * reduces it to user ids for the requested role actions.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Context;

namespace Brivitro.Application.Features.Permissions.Services.Assets;

public class ColumnPermissionService : BaseObjectPermissionService, IColumnPermissionService
{
    public ColumnPermissionService(IUnitOfWork unitOfWork)
        : base(unitOfWork) { }

    public override Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsAsync(IEnumerable<int> columnIds)
    {
        // A null or empty id list short-circuits to an empty result, so the repository never
        // receives an empty set.
        if (columnIds == null || !columnIds.Any())
        {
            return Task.FromResult(Enumerable.Empty<PermissionsObjectFullModel>());
        }

        return this.unitOfWork.ColumnPermissionsRepository
            .GetColumnsPermissionsByCurrentUserIdAsync(columnIds);
    }

    public override async Task<IPermissionsFull> GetObjectPermissionsAsync(int columnId) =>
        await this.unitOfWork.ColumnPermissionsRepository
        .GetColumnPermissionsByCurrentUserIdAsync(columnId);

    public async Task<IEnumerable<int>> GetPermittedUsersAsync(int columnId, params RoleActionType.RoleAction[] roleActions)
    {
        // The role actions pass through unchanged to GetValidUsers, which does the filtering.
        IEnumerable<IPermissionsFull> permissions = await this.unitOfWork.ColumnPermissionsRepository
            .GetColumnPermissionsCollectionAsync(columnId);
        return permissions.GetValidUsers(roleActions);
    }
}
