using Brivitro.Application.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Permissions on a diagram, read from the area it belongs to (the id is an area id).
/// </summary>
public interface IERDPermissionService : IObjectPermissionService
{
}
