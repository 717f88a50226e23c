/*
 * Reads a column's permission rows from database views, choosing the table-column view or the
 * report-column view by whether the column's row has a TableId. Each method builds a filtered,
 * projected query and hands it to a base-class helper, which runs it and assembles the result,
 * either for the current user or for all users.
 */
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Persistence.Features.Permissions.Interfaces;
using Brivitro.UserContext.Features.RepositoryConnection;
using Brivitro.UserContext.Features.User;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Persistence.Features.Permissions;

internal class ColumnPermissionsRepository : BasePermissionsRepository, IColumnPermissionsRepository
{
    private readonly IBaseCurrentUserService currentUserService;

    public ColumnPermissionsRepository(CustomRepositoryContext customRepositoryContext, IBaseCurrentUserService currentUserService,
        IGlobalPermissionsRepository globalPermissionsRepository) : base(customRepositoryContext,
        globalPermissionsRepository)
    {
        this.currentUserService = currentUserService;
    }

    public async Task<PermissionObject> GetColumnPermissionsByCurrentUserIdAsync(int columnId)
    {
        // The column kind is awaited first and only then is a query built; a columnId with no
        // column row yields false and so reads the report-column view.
        var permissionsObject = await IsTableColumn(columnId)
            ? customRepositoryContext.PermissionsColumnsFullV.Where(c => c.ObjectId == columnId && c.UserId == currentUserService.Id)
                .Select(GetPermissionObjectProjection())
            : customRepositoryContext.PermissionsReportColumnsFullV.Where(c => c.ObjectId == columnId && c.UserId == currentUserService.Id)
                .Select(GetPermissionObjectProjection());

        return await GetFullObjectPermissionsByUserId(permissionsObject);
    }

    public async Task<IEnumerable<PermissionsObjectFullModel>> GetColumnsPermissionsByCurrentUserIdAsync(
        IEnumerable<int> columnIds)
    {
        // Only the table-column view is queried, so ids of report columns match no rows here.
        var permissions = customRepositoryContext.PermissionsColumnsFullV
            .Where(c => columnIds.Contains(c.ObjectId) && c.UserId == currentUserService.Id)
            .Select(GetPermissionListItemProjection<PermissionsColumnsFullV>());

        return await GetFullPermissionsByUserId(permissions);
    }

    public async Task<IEnumerable<PermissionObject>> GetColumnPermissionsCollectionAsync(int columnId)
    {
        // With no user filter, rows for every user of the column are returned.
        var permissionsObject = await IsTableColumn(columnId)
            ? customRepositoryContext.PermissionsColumnsFullV.Where(c => c.ObjectId == columnId)
                .Select(GetPermissionObjectProjection())
            : customRepositoryContext.PermissionsReportColumnsFullV.Where(c => c.ObjectId == columnId)
                .Select(GetPermissionObjectProjection());

        return await GetFullPermissions(permissionsObject);
    }

    /// <summary>
    /// Returns true only when the column exists and its TableId is set; FirstOrDefaultAsync gives
    /// false when no column matches.
    /// </summary>
    private async Task<bool> IsTableColumn(int columnId)
    {
        return await customRepositoryContext.Columns
            .Where(c => c.ColumnId == columnId).Select(x => x.TableId.HasValue)
            .FirstOrDefaultAsync();
    }
}
