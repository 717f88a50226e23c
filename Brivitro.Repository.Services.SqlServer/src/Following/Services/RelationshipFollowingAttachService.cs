/*
 * Derives from FollowingAttachService, passing the database context and current user to its base
 * constructor. It replaces only AddFollower for the relationship-specific interface.
 */
using System.Threading.Tasks;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.Services.Features.Following.Services;
using Brivitro.Repository.Services.Settings;
using Brivitro.Shared.Enums;

namespace Brivitro.Repository.Services.SqlServer.Features.Following.Services;

/// <summary>
/// Dummy, doesn't add dependency/following anywhere
/// </summary>
public class RelationshipFollowingAttachService : FollowingAttachService, IRelationshipFollowingAttachService
{
    public RelationshipFollowingAttachService(
        RepositoryDbContext repositoryDbContext, ICurrentUserService currentUserService)
        : base(
            repositoryDbContext, currentUserService)
    {
    }

    /// <summary>
    /// Returns an already completed task, so awaiting callers continue at once without error and no
    /// follower row is written by this call.
    /// </summary>
    public override Task AddFollower(
        FollowingObjectTypeEnum.FollowingObjectType objectType,
        int objectId
    )
    {
        return Task.CompletedTask;
    }
}
