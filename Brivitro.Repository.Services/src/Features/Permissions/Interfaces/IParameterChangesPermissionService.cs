using Brivitro.Application.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Permissions on a parameter change: those of the procedure the parameter belongs to.
/// </summary>
public interface IParameterChangesPermissionService : IObjectPermissionService
{
}
