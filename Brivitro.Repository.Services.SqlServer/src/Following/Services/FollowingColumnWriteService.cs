using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Services;

/// <summary>
/// Writes a column and makes the editing user follow it (unless they follow its table or report).
/// </summary>
public class FollowingColumnWriteService : FollowingDatabaseObjectWriteService, IFollowingColumnWriteService
{
    public FollowingColumnWriteService(IDatabaseObjectWriteService writeService, IColumnFollowingAttachService followingAttachService)
        : base(writeService, followingAttachService)
    {
    }
}
