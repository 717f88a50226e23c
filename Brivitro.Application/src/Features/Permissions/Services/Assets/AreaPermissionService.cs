/*
 * Answers area permission questions through the unit of work's area permissions repository.
 * Single-area and multi-area lookups return the current user's permissions, and the base class
 * runs its action checks on the single-area result. The permitted-users query instead loads a
 * permission collection for the area and filters it by role actions.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;
using Brivitro.Persistence.Common.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Permissions.Services.Assets;

public class AreaPermissionService : BaseObjectPermissionService, IAreaPermissionService
{
    public AreaPermissionService(IUnitOfWork unitOfWork)
        : base(unitOfWork) { }

    public override Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsAsync(IEnumerable<int> areaIds)
    {
        // Null or empty ids return an already-completed empty sequence without touching the
        // repository.
        if (areaIds == null || !areaIds.Any())
        {
            return Task.FromResult(Enumerable.Empty<PermissionsObjectFullModel>());
        }

        return this.unitOfWork.AreaPermissionsRepository
            .GetAreasPermissionsByCurrentUserIdAsync(areaIds);
    }

    public override async Task<IPermissionsFull> GetObjectPermissionsAsync(int areaId) =>
        await this.unitOfWork.AreaPermissionsRepository
        .GetAreaPermissionsByCurrentUserIdAsync(areaId);

    public async Task<IEnumerable<int>> GetPermittedUsersAsync(int areaId, params RoleActionType.RoleAction[] roleActions)
    {
        // GetValidUsers turns the loaded entries into user ids according to roleActions.
        IEnumerable<IPermissionsFull> permissions = await this.unitOfWork.AreaPermissionsRepository
            .GetAreaPermissionsCollectionAsync(areaId);
        return permissions.GetValidUsers(roleActions);
    }
}
