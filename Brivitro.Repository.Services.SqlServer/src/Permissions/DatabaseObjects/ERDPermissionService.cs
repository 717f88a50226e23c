/*
 * Answers diagram permission questions by passing the area id straight to the area permissions
 * repository of the inherited unit of work, both for the current user's rights and for the list of
 * permitted users.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Services;
using Brivitro.Persistence;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.SqlServer.Services;
using System.Collections.Generic;
using Brivitro.Persistence.Common.Enums;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

/// <summary>
/// Diagram permissions are read from the area the diagram belongs to, so the id passed in is an
/// area id.
/// </summary>
public class ERDPermissionService : BaseObjectPermissionService, IERDPermissionService
{
  public ERDPermissionService(IUnitOfWork unitOfWork) : base(unitOfWork)
  {
  }

  /// <summary>
  /// The repository result is returned as is: there is no zero-id or not-found check here, unlike
  /// the column change service.
  /// </summary>
  public async override Task<IPermissionsFull> GetObjectPermissionsAsync(int areaId)
  {
    return await unitOfWork.AreaPermissionsRepository.GetAreaPermissionsByCurrentUserIdAsync(areaId);
  }

  public async Task<IEnumerable<int>> GetPermittedUsersAsync(int areaId, params RoleActionType.RoleAction[] roleActions)
  {
    // Loads the area's full permission collection, then GetValidUsers filters it against the given
    // role actions.
    return (await unitOfWork.AreaPermissionsRepository.GetAreaPermissionsCollectionAsync(areaId))
        .GetValidUsers(roleActions);
  }
}
