using Brivitro.Application.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Permissions on a key (constraint): those of the table the key belongs to.
/// </summary>
public interface IKeysPermissionService : IObjectPermissionService
{
}
