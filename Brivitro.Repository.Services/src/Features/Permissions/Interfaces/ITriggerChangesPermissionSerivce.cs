using Brivitro.Application.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Permissions on a trigger change: those of the table the trigger belongs to.
/// </summary>
public interface ITriggerChangesPermissionSerivce : IObjectPermissionService
{
}
