namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

/// <summary>
/// Reads the current user's permissions on columns.
/// </summary>
public interface IColumnPermissionService : IObjectPermissionService
{
}
