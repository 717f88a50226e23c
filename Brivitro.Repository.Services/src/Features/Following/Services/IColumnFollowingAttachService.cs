namespace Brivitro.Repository.Services.Features.Following.Services;

/// <summary>
/// Follows a column for the current user.
/// </summary>
public interface IColumnFollowingAttachService : IFollowingAttachService
{
}
