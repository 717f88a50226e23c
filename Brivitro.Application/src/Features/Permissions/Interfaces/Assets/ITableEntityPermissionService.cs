namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

/// <summary>
/// Reads the current user's permissions on tables, views and the other types stored in the tables table.
/// </summary>
public interface ITableEntityPermissionService : IObjectPermissionService
{
}
