using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Services;

/// <summary>
/// Follows a column. The followers of a column's table or report hear of the column already, so a
/// user who follows the parent gets no row of its own for the column.
/// </summary>
public class ColumnFollowingAttachService : FollowingAttachService, IColumnFollowingAttachService
{
    public ColumnFollowingAttachService(RepositoryDbContext repositoryDbContext, ICurrentUserService currentUserService)
        : base(repositoryDbContext, currentUserService)
    {
    }

    public override async Task AddFollower(FollowingObjectTypeEnum.FollowingObjectType objectType, int objectId)
    {
        var parent = await RepositoryContext.Columns
            .Where(x => x.ColumnId == objectId)
            .Select(x => new
            {
                Id = x.TableId ?? x.ReportId,
                ObjectType = x.TableId != null ? x.Table.ObjectType : x.Report.ObjectType
            })
            .FirstOrDefaultAsync();

        if (parent?.Id != null && await FollowsAsync(FollowingObjectTypeEnum.StringToType(parent.ObjectType), parent.Id.Value))
        {
            return;
        }

        await base.AddFollower(objectType, objectId);
    }
}
