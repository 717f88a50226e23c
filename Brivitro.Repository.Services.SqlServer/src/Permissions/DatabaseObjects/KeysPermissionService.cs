/*
 * Answers permission questions for a key (unique constraint) by finding the table it belongs to
 * and reusing that table's permissions. Both public methods first resolve the table id through
 * GetTableId. They then read from the unit of work's table permissions repository, one for the
 * current user and one listing permitted users.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Features.Permissions.Services;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using IPermissionService = Brivitro.Application.Features.Permissions.Interfaces.IObjectPermissionService;
using Brivitro.Application.Features.Permissions.Extensions;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

public class KeysPermissionService : BaseObjectPermissionService, IKeysPermissionService
{
    private readonly RepositoryDbContext repositoryDbContext;

    public KeysPermissionService(
        IUnitOfWork unitOfWork,
        RepositoryDbContext repositoryDbContext)
        : base(unitOfWork)
    {
        this.repositoryDbContext = repositoryDbContext;
    }

    public override async Task<IPermissionsFull?> GetObjectPermissionsAsync(int constraintId)
    {
        int tableId = await GetTableId(constraintId);

        // FirstOrDefaultAsync over an int projection yields 0 when no constraint matches, so 0
        // means an unknown constraint; a stored TableId of 0 would look the same.
        if (tableId == 0)
        {
            ThrowInvalidObjectId();
        }

        return await unitOfWork.TablePermissionsRepository.GetTablePermissionsByCurrentUserIdAsync(tableId);
    }

    public async Task<IEnumerable<int>> GetPermittedUsersAsync(int constraintId, params RoleActionType.RoleAction[] roleActions)
    {
        int tableId = await GetTableId(constraintId);

        // Unlike GetObjectPermissionsAsync, an unknown constraint here gives an empty user list
        // rather than calling ThrowInvalidObjectId.
        if (tableId == 0)
        {
            return Enumerable.Empty<int>();
        }

        var permissions = await unitOfWork.TablePermissionsRepository.GetTablePermissionsCollectionAsync(tableId);

        // The role actions are passed unchanged to GetValidUsers over the table's full permission
        // collection.
        return permissions.GetValidUsers(roleActions);
    }

    private async Task<int> GetTableId(int constraintId)
    {
        return await repositoryDbContext.UniqueConstraints
            .Where(x => x.UniqueConstraintId == constraintId)
            .Select(x => x.TableId)
            .FirstOrDefaultAsync();
    }
}
