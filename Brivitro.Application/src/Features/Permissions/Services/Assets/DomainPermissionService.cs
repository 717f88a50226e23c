/*
 * Supplies domain permissions from the unit of work's domain permissions repository. The
 * single-domain lookup for the current user backs the base class's action checks, and the
 * multi-domain lookup returns full permission models per domain. The permitted-users query filters
 * the domain's permission collection by role actions.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Interfaces.Assets;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Enums;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Application.Features.Permissions.Services.Assets;

public class DomainPermissionService : BaseObjectPermissionService, IDomainPermissionService
{
    public DomainPermissionService(IUnitOfWork unitOfWork)
        : base(unitOfWork) { }


    /// <summary>
    /// This single-domain result is what IsUserPermittedToSpecificActionsAsync and
    /// IsUserPermittedToAnySpecificActionsAsync evaluate.
    /// </summary>
    public override async Task<IPermissionsFull> GetObjectPermissionsAsync(int domainId) =>
        await this.unitOfWork.DomainPermissionsRepository
        .GetDomainPermissionsByCurrentUserIdAsync(domainId);

    public override Task<IEnumerable<PermissionsObjectFullModel>> GetObjectsFullPermissionsAsync(IEnumerable<int> domainIds)
    {
        // Null or empty domain ids give an empty result without a query.
        if (domainIds == null || !domainIds.Any())
        {
            return Task.FromResult(Enumerable.Empty<PermissionsObjectFullModel>());
        }

        return this.unitOfWork.DomainPermissionsRepository
            .GetDomainsPermissionsByCurrentUserIdAsync(domainIds);
    }

    public async Task<IEnumerable<int>> GetPermittedUsersAsync(int domainId, params RoleActionType.RoleAction[] roleActions)
    {
        // GetValidUsers reduces the loaded permissions to the user ids matching roleActions.
        IEnumerable<IPermissionsFull> permissions = await this.unitOfWork.DomainPermissionsRepository
            .GetDomainPermissionsCollectionAsync(domainId);
        return permissions.GetValidUsers(roleActions);
    }
}
