using Brivitro.Application.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Permissions on a table change: those of the table the change belongs to.
/// </summary>
public interface ITableChangesPermissionSerivce : IObjectPermissionService
{
}
