namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

/// <summary>
/// Reads the current user's permissions on domains.
/// </summary>
public interface IDomainPermissionService : IObjectPermissionService
{
}
