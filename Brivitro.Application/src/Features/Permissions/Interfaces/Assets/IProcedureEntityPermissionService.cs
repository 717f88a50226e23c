namespace Brivitro.Application.Features.Permissions.Interfaces.Assets;

/// <summary>
/// Reads the current user's permissions on procedures, functions and the other types stored in the procedures table.
/// </summary>
public interface IProcedureEntityPermissionService : IObjectPermissionService
{
}
