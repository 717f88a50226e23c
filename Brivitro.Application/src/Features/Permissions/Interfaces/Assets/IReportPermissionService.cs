namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

/// <summary>
/// Reads the current user's permissions on reports and the other types stored in the reports table.
/// </summary>
public interface IReportPermissionService : IObjectPermissionService
{
}
