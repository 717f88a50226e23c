namespace Brivitro.Repository.Services.Features.Following.Interfaces;

/// <summary>
/// The following-aware writer of column titles, descriptions and custom fields (implemented in Brivitro.Repository.Services.SqlServer by
/// FollowingColumnWriteService; taken by ColumnsWriteService under IFollowingDatabaseObjectWriteService).
/// </summary>
public interface IFollowingColumnWriteService : IFollowingDatabaseObjectWriteService
{
}
