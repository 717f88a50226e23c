/*
 * Creates, updates and deletes user groups through the EF context, running the injected command
 * validation before each write. Names are trimmed before validation and storage. A delete removes
 * the group's entry from the users-in-group memory cache and recalculates all permissions, but
 * only after the row is saved. Update and delete rethrow form errors unchanged and turn any other
 * exception into ObjectNotFoundException.
 */
using System;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.MaterializedCacheRecalculator.CachePermissions;
using Brivitro.Persistence.Features.Permissions.Cache;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Features.Permissions.Groups.DTO;
using Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Interfaces.Base;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.SharedExceptions;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Groups.Services;
using UserGroups = Brivitro.Repository.EntityFrameworkModel.Models.UserGroups;

public class
    GroupsWriteService : BaseService, IManagementObjectWriteService<GroupCreateDTO, GroupUpdateDTO>, ICreateService<GroupCreateDTO>
{
    private readonly IGroupCommandsValidationService groupCommandsValidationService;
    private readonly IPermissionRecalculationService permissionRecalculationService;
    private readonly IUsersInGroupMemoryCache usersInGroupMemoryCache;

    public GroupsWriteService(RepositoryDbContext repositoryContext, IGroupCommandsValidationService groupCommandsValidationService, IPermissionRecalculationService permissionRecalculationService, IUsersInGroupMemoryCache usersInGroupMemoryCache) : base(repositoryContext)
    {
        this.groupCommandsValidationService = groupCommandsValidationService;
        this.permissionRecalculationService = permissionRecalculationService;
        this.usersInGroupMemoryCache = usersInGroupMemoryCache;
    }

    public async Task<int> Create(GroupCreateDTO roleCreateDTO)
    {
        // The null-conditional trim passes a null name on to validation as null instead of
        // throwing here.
        var trimmedName = roleCreateDTO.Name?.Trim();
        await groupCommandsValidationService.Validate(trimmedName);

        var group = new UserGroups()
        {
            Name = trimmedName,
            Default = roleCreateDTO.IsDefault,
            LastModificationDate = DateTime.Now,
            CreationDate = DateTime.Now
        };

        RepositoryContext.UserGroups.Add(group);
        await RepositoryContext.SaveChangesAsync();
        // The generated key is read back from the entity after SaveChangesAsync has filled it in.
        return group.UserGroupId;
    }


    public async Task Delete(int id)
    {
        // This check sits outside the try block, so whatever it throws reaches the caller without
        // being wrapped as not found.
        await groupCommandsValidationService.IsRemovingLastAdmin(id);
        try
        {
            // A key-only stub is attached and removed so EF issues a delete without loading the
            // row first. If no row has this id, SaveChangesAsync throws, and the catch below
            // reports it as not found.
            var group = new UserGroups() { UserGroupId = id };
            RepositoryContext.UserGroups.Attach(group);
            RepositoryContext.UserGroups.Remove(group);
            await RepositoryContext.SaveChangesAsync();
            // The cache entry and the permission recalculation are reached only after the delete
            // has been saved.
            usersInGroupMemoryCache.Remove(id);
            await permissionRecalculationService.RecalculateAll();
        }
        catch (BrivitroFormErrorsException)
        {
            throw;
        }
        catch (Exception ex)
        {
            throw new ObjectNotFoundException(ex.Message);
        }
    }

    public async Task Update(GroupUpdateDTO roleUpdateDTO)
    {
        try
        {
            var trimmedName = roleUpdateDTO.Name?.Trim();
            await groupCommandsValidationService.Validate(trimmedName, roleUpdateDTO.Id);

            // Attaching a key-only stub means only the properties changed after Attach are
            // written, so CreationDate is left unchanged.
            var group = new UserGroups() { UserGroupId = roleUpdateDTO.Id };
            RepositoryContext.UserGroups.Attach(group);
            group.Name = trimmedName;
            group.LastModificationDate = DateTime.Now;
            group.Default = roleUpdateDTO.IsDefault;

            // Default is forced to modified because its original value is the one the stub held at
            // Attach. Setting IsDefault to false would otherwise look unchanged and would not be
            // written.
            RepositoryContext.Entry(group).Property(x => x.Default).IsModified = true;

            await RepositoryContext.SaveChangesAsync();
        }
        catch (BrivitroFormErrorsException)
        {
            // Form errors pass through unchanged, while any other failure, including a missing row
            // on save, is rethrown as ObjectNotFoundException with the original message.
            throw;
        }
        catch (Exception ex)
        {
            throw new ObjectNotFoundException(ex.Message);
        }
    }
}
