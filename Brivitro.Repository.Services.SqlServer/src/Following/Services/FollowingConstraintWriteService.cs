using Brivitro.Repository.Services.Features.Following.Interfaces;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Interfaces;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Services;

/// <summary>
/// Writes a key (unique constraint) and makes the editing user follow it (unless they follow its
/// table).
/// </summary>
public class FollowingConstraintWriteService : FollowingDatabaseObjectWriteService, IFollowingConstraintWriteService
{
    public FollowingConstraintWriteService(IDatabaseObjectWriteService writeService, IConstraintFollowingAttachService followingAttachService)
        : base(writeService, followingAttachService)
    {
    }
}
