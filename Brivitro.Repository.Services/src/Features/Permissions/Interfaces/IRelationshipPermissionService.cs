/*
 * Declares one asynchronous boolean check taking an id array plus a params list of role actions.
 */
using Brivitro.Persistence.Common.Enums;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces
{
	public interface IRelationshipPermissionService
	{
		Task<bool> IsUserPermitted(int[] ids, params RoleActionType.RoleAction[] roleAction);
	}
}
