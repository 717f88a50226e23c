using Brivitro.Shared.Enums;
using System.Threading.Tasks;
using static Brivitro.Persistence.Common.Enums.RoleActionType;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

/// <summary>
/// Edit rights on feedback: through the object it is linked to, or through the repository when it is linked to none.
/// </summary>
public interface IFeedbackEditCommentPermissionService
{
    Task<bool> IsUserPermitted(int objectId, FeedbackObjectType objectClass, params RoleAction[] roleActions);

    Task<bool> IsUserPermitted(int id, params RoleAction[] roleActions);
}
