using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Write permission for feedback, extending the repository-level service.
/// </summary>
public interface IFeedbackWritePermissionService : IRepositoryFeedbackWritePermissionService
{
    /// <summary>
    /// Used to check if user have any of given permissions to Edit/Delete feedback related to given id.
    /// Method check permission only for not deleted objects.
    /// </summary>
    /// <param name="roleActions">given role actions will check user permission when object is found.</param>
    Task<bool> IsUserAnyPermitted(int id, params RoleAction[] roleActions);
}
