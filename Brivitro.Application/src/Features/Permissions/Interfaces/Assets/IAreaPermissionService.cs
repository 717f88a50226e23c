namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

/// <summary>
/// Reads the current user's permissions on areas.
/// </summary>
public interface IAreaPermissionService : IObjectPermissionService
{
}
