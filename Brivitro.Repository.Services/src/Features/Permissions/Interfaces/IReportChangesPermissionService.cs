using Brivitro.Application.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Permissions on a report change: those of the report the change belongs to.
/// </summary>
public interface IReportChangesPermissionService : IObjectPermissionService
{
}
