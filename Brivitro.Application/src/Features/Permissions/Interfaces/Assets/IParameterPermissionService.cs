namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

/// <summary>
/// Reads the current user's permissions on procedure parameters.
/// </summary>
public interface IParameterPermissionService : IObjectPermissionService
{
}
