/*
 * Finds the users to notify about a column: the followers of the column itself plus the followers
 * of the table or report that owns it. Column followers come from the plain following lookup. The
 * owner is loaded by the column's TableId, or by ReportId when TableId is empty. The owner's
 * ObjectType string then decides whether the table service or the report service supplies the
 * extra followers.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.FollowingObjectTypeEnum;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Notifications.Services.FollowingUsers;

public class ColumnFollowingUsersService : BaseService, IColumnFollowingUsersService
{
    private readonly INotificationUsersService tableFollowingUsersService;
    private readonly INotificationUsersService reportFollowingUsersService;
    private readonly IFollowingUsersService followingUsersService;

    public ColumnFollowingUsersService(
        RepositoryDbContext repositoryDbContext,
        IFollowingUsersService followingUsersService,
        ITableFollowingUsersService tableFollowingUsersService,
        IReportFollowingUsersService reportFollowingUsersService
    ) : base(repositoryDbContext)
    {
        this.followingUsersService = followingUsersService;
        this.tableFollowingUsersService = tableFollowingUsersService;
        this.reportFollowingUsersService = reportFollowingUsersService;
    }

    public async Task<IEnumerable<int>> GetUserIds(FollowingObjectType followingObjectType, params int[] objectIds)
    {
        var result = new List<int>();
        var columnFollowers = await followingUsersService.GetUserIds(followingObjectType, objectIds);
        // Only the first column matching any of the ids is used to find an owner, so with several
        // ids the owners of the other columns are not consulted.
        var column = await RepositoryContext.Columns.FirstOrDefaultAsync(x => objectIds.Contains(x.ColumnId));
        if (column == null)
        {
            // Without a matching column there is no owner to widen the set, so only direct
            // followers are returned.
            return columnFollowers.Distinct();
        }

        Brivitro.Repository.EntityFrameworkModel.Customization.BaseDatabaseObject parent = null;

        // TableId takes precedence; ReportId is read only when the column has no table.
        if (column.TableId.HasValue)
        {
            parent = await RepositoryContext.Tables.FirstOrDefaultAsync(x => x.TableId == column.TableId);
        }
        else
        {
            parent = await RepositoryContext.Reports.FirstOrDefaultAsync(x => x.ReportId == column.ReportId);
        }

        // The table branch needs both conditions: the owner was loaded from Tables, and its stored
        // type is one kept in the tables table. Any other owner falls through to the report-type
        // check, and adds nothing if that check fails too.
        if (parent is Repository.EntityFrameworkModel.Models.Tables
            && SharedObjectTypeEnum.GetTypesStoredInTablesTable().Any(x => x.Equals(SharedObjectTypeEnum.StringToType(parent.ObjectType))))
        {
            // The owner's type string is converted to a following type, so the table service looks
            // up followers under the table's own kind.
            var tableIds =
                await tableFollowingUsersService.GetUserIds(FollowingObjectTypeEnum.StringToType(parent.ObjectType),
                    column.TableId.Value);
            result.AddRange(tableIds);
        }
        else if (SharedObjectTypeEnum.GetTypesStoredInReportsTable()
                 .Any(x => x.Equals(SharedObjectTypeEnum.StringToType(parent.ObjectType))))
        {
            var reportIds =
                await reportFollowingUsersService.GetUserIds(FollowingObjectTypeEnum.StringToType(parent.ObjectType),
                    column.ReportId.Value);
            result.AddRange(reportIds);
        }

        // Column followers are added after the owner's followers, and the final Distinct removes
        // users present in both.
        result.AddRange(columnFollowers);

        return result.Distinct();
    }
}
