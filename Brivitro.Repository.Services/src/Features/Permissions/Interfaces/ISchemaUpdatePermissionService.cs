using Brivitro.Application.Features.Permissions.Interfaces;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Permissions on a schema update: those of the data source the update was made in.
/// </summary>
public interface ISchemaUpdatePermissionService : IObjectPermissionService
{
}
