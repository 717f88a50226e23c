/*
 * Declares a single check of whether the user is permitted a given role action.
 */
using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

public interface IClassificationPermissionService
{
    Task<bool> IsUserPermittedAsync(RoleAction roleAction);
}
