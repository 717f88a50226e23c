namespace Brivitro.Persistence.Features.Permissions.Interfaces;

/// <summary>
/// Visibility checks for reporting sources: a source counts as visible when the current user may view it or any
/// of its reports.
/// </summary>
public interface IReportingPermissionsRepository : IAssetViewPermissionsRepository
{
}
