using Brivitro.Application.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Permissions on a column change: those of the column the change belongs to.
/// </summary>
public interface IColumnChangesPermissionSerivce : IObjectPermissionService
{
}
