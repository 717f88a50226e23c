namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

/// <summary>
/// Reads the current user's permissions on lookups.
/// </summary>
public interface ILookupsPermissionService : IObjectPermissionService
{
}
