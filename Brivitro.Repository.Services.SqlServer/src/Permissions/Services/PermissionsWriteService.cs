/*
 * Writes permission rows to the repository database and keeps derived permission data in step.
 * Adding a user or group permission first validates the DTO (object type and duplicate check),
 * then maps it to a Permissions entity and saves it, then runs a full recalculation and evicts
 * that role from the global-role user cache. Deleting checks the last-admin rule, removes the row
 * by key, recalculates and clears the whole cache. Default permissions for a new database, schema
 * or domain go to the current user once for each role flagged as default. Validation must run
 * before the save, and recalculation only after it.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.DTO;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces.Validation;
using Brivitro.Repository.Services.Features.Permissions.Tools;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.MemoryCache.Base.Interfaces;
using Brivitro.Shared.Enums;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Persistence.Features.Permissions.Cache;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using System;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.Services.Exceptions;
using Brivitro.SharedExceptions;
using Brivitro.Application.Common.Exceptions;
using System.Diagnostics.CodeAnalysis;
using Brivitro.Shared.Enums;
using Brivitro.MemoryCache.Base.Interfaces;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Brivitro.Shared.Enums;
using Brivitro.UserContext.Features.User;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Services;

using Permissions = Brivitro.Repository.EntityFrameworkModel.Models.Permissions;

public class PermissionsWriteService : BaseService, IPermissionsWriteService
{
    /// <summary>
    /// Only these container types can receive default permissions;
    /// AddDefaultPermissionToContainerAsync rejects any other type with ArgumentException before
    /// touching the database.
    /// </summary>
    private readonly SharedObjectTypeEnum.ObjectType[] addDefaultPermissionSupportedContainers =
    [
        SharedObjectTypeEnum.ObjectType.Database,
        SharedObjectTypeEnum.ObjectType.Schema,
        SharedObjectTypeEnum.ObjectType.Domain
    ];

    private readonly IPermissionValidationService permissionValidationService;
    private readonly IPermissionRecalculationService permissionRecalculationService;
    private readonly ICurrentUserService currentUserService;
    private readonly IUsersInGlobalRoleMemoryCache usersInGlobalRoleMemoryCache;

    public PermissionsWriteService(RepositoryDbContext repositoryContext,
        IPermissionValidationService permissionValidationService,
        IPermissionRecalculationService permissionRecalculationService,
        ICurrentUserService currentUserService,
        IUsersInGlobalRoleMemoryCache usersInGlobalRoleMemoryCache) : base(repositoryContext)
    {
        this.permissionValidationService = permissionValidationService;
        this.permissionRecalculationService = permissionRecalculationService;
        this.currentUserService = currentUserService;
        this.usersInGlobalRoleMemoryCache = usersInGlobalRoleMemoryCache;
    }

    /// <summary>
    /// Returns the database-assigned id of the new row; a duplicate or invalid object type stops
    /// the call in validation before anything is saved.
    /// </summary>
    public async Task<int> AddUserPermissionAsync(PermissionCreateDTO permissionCreateDto)
    {
        return await PersistPermission(permissionCreateDto, PermissionMapper.MapUserPermission, ValidateUserPermissionCreateDTO);
    }

    public async Task<int> AddGroupPermissionAsync(PermissionCreateDTO permissionCreateDto)
    {
        return await PersistPermission(permissionCreateDto, PermissionMapper.MapGroupPermission, ValidateGroupPermissionCreateDTO);
    }

    public async Task DeleteAsync(int permissionId)
    {
        try
        {
            // The last-admin check runs before any change, so a rejected delete leaves the row and
            // the cache untouched.
            await permissionValidationService.ValidateLastAdmin(permissionId);

            // A stub entity carrying only the key lets EF issue the delete without loading the row
            // first.
            var permission = new Permissions { PermissionId = permissionId };
            RepositoryContext.Permissions.Attach(permission);
            RepositoryContext.Permissions.Remove(permission);
            await RepositoryContext.SaveChangesAsync();
            await permissionRecalculationService.RecalculateAll();
            // The whole cache is cleared because only the permission id is known here, not the
            // role it belonged to.
            usersInGlobalRoleMemoryCache.Clear();
        }
        catch (BrivitroFormErrorsException)
        {
            throw;
        }
        catch (Exception)
        {
            throw new ObjectNotFoundException();
        }
    }
    /// <summary>
    /// databaseId is the container's id, stored as DatabaseId whatever the object type. If no role
    /// is flagged as default, nothing is added and no recalculation runs. Example: default roles 3
    /// and 7 give two DTOs for the current user, one per role.
    /// </summary>
    public async Task AddDefaultPermissionToContainerAsync(int databaseId, SharedObjectTypeEnum.ObjectType objectType)
    {
        if (!addDefaultPermissionSupportedContainers.Contains(objectType))
        {
            throw new ArgumentException("Not supported object type", nameof(objectType));
        }
        List<int> rolesWithDefaultPermission = await RepositoryContext.Roles
                                          .Where(r => r.Default)
                                          .Select(r => r.RoleId)
                                          .ToListAsync();
        if (rolesWithDefaultPermission.Any())
        {
            // The Select is lazy, so each DTO is built as AddUserPermissions iterates over it.
            var defaultRoleSettings = rolesWithDefaultPermission
                .Select(roleId => new PermissionCreateDTO
                {
                    EntityId = currentUserService.Id,
                    ObjectType = SharedObjectTypeEnum.TypeToString(objectType),
                    DatabaseId = databaseId,
                    RoleId = roleId
                });

            await AddUserPermissions(defaultRoleSettings);
        }
    }

    /// <summary>
    /// Each DTO is validated and saved in turn; recalculation runs once after all rows are saved
    /// rather than per row, and the global-role cache is not touched here.
    /// </summary>
    private async Task AddUserPermissions(IEnumerable<PermissionCreateDTO> permissionCreateDTOs)
    {
        foreach(PermissionCreateDTO permissionCreateDTO in permissionCreateDTOs)
        {
            await ValidateUserPermissionCreateDTO(permissionCreateDTO);
            await AddPermissionToDatabase(permissionCreateDTO, PermissionMapper.MapUserPermission);
        }
        await permissionRecalculationService.RecalculateAll();
    }

    private async Task ValidateUserPermissionCreateDTO(PermissionCreateDTO permissionCreateDTO)
    {
        permissionValidationService.ValidateObjectType(permissionCreateDTO.ObjectType);
        await permissionValidationService.UserPermissionAlreadyExists(permissionCreateDTO);
    }

    private async Task ValidateGroupPermissionCreateDTO(PermissionCreateDTO permissionCreateDTO)
    {
        permissionValidationService.ValidateObjectType(permissionCreateDTO.ObjectType);
        await permissionValidationService.GroupPermissionAlreadyExists(permissionCreateDTO);
    }

    /// <summary>
    /// The database assigns PermissionId during SaveChangesAsync, so it is read back from the
    /// entity afterwards.
    /// </summary>
    private async Task<int> AddPermissionToDatabase(
        PermissionCreateDTO permissionCreateDTO,
        Func<PermissionCreateDTO,
        Permissions> mapFunc)
    {
        try
        {
            var permission = mapFunc(permissionCreateDTO);
            RepositoryContext.Permissions.Add(permission);
            await RepositoryContext.SaveChangesAsync();
            return permission.PermissionId;
        }
        catch (Exception ex)
        {
            // EF wraps database errors, so the inner exception's message is preferred when there
            // is one.
            throw new BadRequestException(ex.InnerException?.Message ?? ex.Message);
        }
    }

    /// <summary>
    /// Shared add path: validate, save, recalculate, then evict only the cache entry for the DTO's
    /// role.
    /// </summary>
    private async Task<int> PersistPermission(
        PermissionCreateDTO permissionCreateDto,
        Func<PermissionCreateDTO,
        Permissions> mapFunction,
        Func<PermissionCreateDTO,
        Task> validateFunction)
    {
        await validateFunction(permissionCreateDto);
        var permissionId = await AddPermissionToDatabase(permissionCreateDto, mapFunction);
        await permissionRecalculationService.RecalculateAll();
        usersInGlobalRoleMemoryCache.Remove(permissionCreateDto.RoleId);
        return permissionId;
    }
}
