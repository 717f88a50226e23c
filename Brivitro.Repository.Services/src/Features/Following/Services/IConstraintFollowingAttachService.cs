namespace Brivitro.Repository.Services.Features.Following.Services;

/// <summary>
/// Follows a key (unique constraint) for the current user.
/// </summary>
public interface IConstraintFollowingAttachService : IFollowingAttachService
{
}
