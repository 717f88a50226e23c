/*
 * Resolves permissions for a column-change record by first mapping it to the column it belongs to
 * and then delegating to the column permission repository of the unit of work. Both public methods
 * share the lookup in GeColumnId, and a column id of 0 marks a change that was not found.
 */
using Brivitro.Application.Features.Permissions.Extensions;
using Brivitro.Application.Features.Permissions.Services;
using Brivitro.Persistence;
using System;
using Microsoft.EntityFrameworkCore;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using System.Collections.Generic;
using System.Linq;
using Brivitro.Persistence.Common.Enums;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.DatabaseObjects;

public class ColumnChangesPermissionSerivce : BaseObjectPermissionService, IColumnChangesPermissionSerivce
{
  private readonly RepositoryDbContext repositoryDbContext;

  public ColumnChangesPermissionSerivce(RepositoryDbContext repositoryDbContext, IUnitOfWork unitOfWork) : base(unitOfWork)
  {
    this.repositoryDbContext = repositoryDbContext;
  }

  public async override Task<IPermissionsFull> GetObjectPermissionsAsync(int columnChangesId)
  {
    var columnId = await GeColumnId(columnChangesId);
    // When no change row matches, FirstOrDefaultAsync returns the int default 0, so 0 stands for
    // an unknown change id; here that case goes to the base class's ThrowInvalidObjectId.
    if (columnId == 0)
    {
      ThrowInvalidObjectId();
    }

    return await unitOfWork.ColumnPermissionsRepository.GetColumnPermissionsByCurrentUserIdAsync(columnId);
  }

  public async Task<IEnumerable<int>> GetPermittedUsersAsync(int columnChangesId, params RoleActionType.RoleAction[] roleActions)
  {
    var columnId = await GeColumnId(columnChangesId);
    // Unlike the lookup above, an unknown change id yields an empty user list instead of going to
    // ThrowInvalidObjectId.
    if (columnId == 0)
    {
      return Enumerable.Empty<int>();
    }

    // Loads every permission entry for the column and keeps the users that GetValidUsers accepts
    // for the requested role actions.
    return (await unitOfWork.ColumnPermissionsRepository.GetColumnPermissionsCollectionAsync(columnId))
        .GetValidUsers(roleActions);
  }

  private Task<int> GeColumnId(int columnChangesId)
  {
    // Projects only ColumnId, so the change entity itself is not loaded.
    return repositoryDbContext.ColumnsChanges.Where(x => x.Id == columnChangesId).Select(x => x.ColumnId).FirstOrDefaultAsync();
  }
}
