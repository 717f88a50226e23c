/*
 * Declares one asynchronous boolean permission check keyed only by a feedback id.
 */
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces
{
	public interface IRepositoryFeedbackDeletePermissionService
	{
		Task<bool> IsUserPermitted(int feedbackId);
	}
}
