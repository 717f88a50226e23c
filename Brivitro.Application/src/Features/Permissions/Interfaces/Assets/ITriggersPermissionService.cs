namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

/// <summary>
/// Reads the current user's permissions on triggers.
/// </summary>
public interface ITriggersPermissionService : IObjectPermissionService
{
}
