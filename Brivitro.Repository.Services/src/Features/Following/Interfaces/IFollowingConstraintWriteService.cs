namespace Brivitro.Repository.Services.Features.Following.Interfaces;

/// <summary>
/// The following-aware writer of constraint titles, descriptions and custom fields (implemented in Brivitro.Repository.Services.SqlServer by
/// FollowingConstraintWriteService; taken by UniqueConstraintsUpdateService under IFollowingDatabaseObjectWriteService).
/// </summary>
public interface IFollowingConstraintWriteService : IFollowingDatabaseObjectWriteService
{
}
