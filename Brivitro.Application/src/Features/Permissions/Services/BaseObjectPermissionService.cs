/*
 * Base for the per-asset permission services. Subclasses supply GetObjectPermissionsAsync. The two
 * shared checks load one object's permissions through it and pass them, with the requested role
 * actions, to RoleActionPermissionChecker, each reading a different part of its tuple result.
 */
using Brivitro.Application.Features.Permissions.Tools;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Permissions.Services;

public abstract class BaseObjectPermissionService
{
    /// <summary>
    /// Shared with subclasses, which reach their repositories through it.
    /// </summary>
    protected readonly IUnitOfWork unitOfWork;

    protected BaseObjectPermissionService(IUnitOfWork unitOfWork)
        => this.unitOfWork = unitOfWork;

    public async Task<bool> IsUserPermittedToSpecificActionsAsync(int objectId, params RoleActionType.RoleAction[] roleActions)
    {
        var permissions = await this.GetObjectPermissionsAsync(objectId);
        var validationResult = RoleActionPermissionChecker.ValidPermissionsActionRoles(permissions, roleActions);
        // Item1 of the checker's result decides this all-actions check.
        return validationResult.Item1;
    }


    /// <summary>
    /// Returns if user has any of the given actions.
    /// </summary>
    /// <param name="objectId">Id of object.</param>
    /// <param name="roleActions">RoleActions checked, they are connected with OR.</param>
    public async Task<bool> IsUserPermittedToAnySpecificActionsAsync(int objectId, params RoleActionType.RoleAction[] roleActions)
    {
        var permissions = await this.GetObjectPermissionsAsync(objectId);
        var validationResult = RoleActionPermissionChecker.ValidPermissionsActionRoles(permissions, roleActions);
        // True when Item2 holds fewer entries than were requested. With three actions requested
        // and two in Item2 the result is true, and with three in Item2 it is false. An empty
        // roleActions always yields false.
        return validationResult.Item2.Length < roleActions.Length;
    }

    /// <summary>
    /// Get permissions for object by specefic id.
    /// </summary>
    /// <param name="id">id of object.</param>
    public abstract Task<IPermissionsFull> GetObjectPermissionsAsync(int id);

    public virtual Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsAsync(IEnumerable<int> objectIds)
    {
        // Calling this on a subclass without an override throws.
        throw new NotSupportedException();
    }

    protected static void ThrowInvalidObjectId() => throw new Brivitro.SharedExceptions.BrivitroObjectNotFoundException("Invalid object ID.");
}
