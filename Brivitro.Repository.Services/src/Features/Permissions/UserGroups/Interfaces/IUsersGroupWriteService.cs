/*
 * Declares user-group writes: creation comes from the inherited create contract, Update takes a
 * user id with a sequence of group ids, and Delete takes one input model.
 */
using Brivitro.Repository.Services.Features.Permissions.UserGroups.DTO;
using Brivitro.Repository.Services.Interfaces.Base;

namespace Brivitro.Repository.Services.Features.Permissions.UserGroups.Interfaces;

public interface IUsersGroupWriteService : ICreateService<UserGroupInputDTO>
{
	Task Update(int userId, IEnumerable<int> groupIds);
	Task Delete(UserGroupInputDTO userGroupInputDTO);
}
