using Brivitro.Application.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Permissions on a procedure change: those of the procedure the change belongs to.
/// </summary>
public interface IProcedureChangesPermissionService : IObjectPermissionService
{
}
