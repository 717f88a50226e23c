namespace Brivitro.Repository.Services.Features.Following.Services;

/// <summary>
/// Following attach for relationships: saves a follower like any object, adds none of its own accord.
/// </summary>
public interface IRelationshipFollowingAttachService : IFollowingAttachService
{
}
