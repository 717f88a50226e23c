/*
 * A single entry point for user writes that forwards create, update, restore and soft-delete to
 * dedicated services. Restore goes through the update service and delete through the delete
 * service. UpdateCurrentUser sets the DTO's Id to the signed-in user's id and then reuses Update.
 */
using System.Threading.Tasks;
using Brivitro.Repository.Services.Features.Permissions.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Users.DTO;
using Brivitro.Repository.Services.Settings;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services;

public class UsersWriteService : IUsersWriteService
{
    private readonly IUsersCreateService usersCreateService;
    private readonly IUsersUpdateService usersUpdateService;
    private readonly IUsersDeleteService usersDeleteService;
    private readonly ICurrentUserService currentUserService;

    public UsersWriteService(IUsersCreateService usersCreateService, 
        IUsersUpdateService usersUpdateService, IUsersDeleteService usersDeleteService, 
        ICurrentUserService currentUserService)
    {
        this.usersCreateService = usersCreateService;
        this.usersUpdateService = usersUpdateService;
        this.usersDeleteService = usersDeleteService;
        this.currentUserService = currentUserService;
    }

    public Task<int> Create(UserCreateDTO userCreateDTO)
    {
        // Only login, display name, source and external id from the DTO reach user creation.
        return usersCreateService.CreateUser(userCreateDTO.Login, userCreateDTO.DisplayName, userCreateDTO.Source, userCreateDTO.ExternalId);
    }

    public Task Delete(int id)
    {
        return usersDeleteService.SoftDelete(id);
    }

    public Task Restore(int id)
    {
        return usersUpdateService.RestoreUser(id);
    }

    public Task Update(UserUpdateDTO userUpdateDTO)
    {
        return usersUpdateService.UpdateUser(userUpdateDTO);
    }

    public Task UpdateCurrentUser(UserUpdateDTO userUpdateDTO)
    {
        // The Id is overwritten on the caller's own DTO object, so any Id the caller set is
        // ignored, and that object keeps the current user's id afterwards.
        userUpdateDTO.Id = currentUserService.Id;
        return Update(userUpdateDTO);
    }
}
