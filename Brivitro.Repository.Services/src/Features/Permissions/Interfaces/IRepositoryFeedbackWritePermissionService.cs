/*
 * Declares two asynchronous boolean overloads over a params list of role actions: one keyed by a
 * single id, one by an object id plus its feedback object type.
 */
using Brivitro.Persistence.Common.Enums;
using Brivitro.Shared.Enums;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces
{
	public interface IRepositoryFeedbackWritePermissionService
	{
		Task<bool> IsUserPermitted(int id, params RoleActionType.RoleAction[] roleActions);
		Task<bool> IsUserPermitted(int objectId, FeedbackObjectType objectClass, params RoleActionType.RoleAction[] roleActions);
	}
}
