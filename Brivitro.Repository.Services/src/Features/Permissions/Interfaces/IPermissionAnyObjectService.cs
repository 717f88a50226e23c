/*
 * Declares two checks of whether the user holds any view permission for scripts or for source
 * connections.
 */
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

public interface IPermissionAnyObjectService
{
    Task<bool> HasAnyPermissionToScriptsView();

    Task<bool> HasAnyPermissionToSourceConnectionView();
}
