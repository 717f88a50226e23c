/*
 * Updates and restores users stored in the Licenses table. UpdateUser loads the user and validates
 * the incoming DTO against the stored login, checking the avatar extension first. It then
 * overwrites login, name and email, fills Source and ExternalId only while they are blank, resizes
 * the avatar and saves. LookForErrors extends the base write-service check with a rule against
 * renaming database-account logins. RestoreUser clears the deleted flag on a user returned by the
 * deleted-user query.
 */
using Brivitro.Repository.Services.Features.Configuration.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Users.DTO;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Queries;
using Brivitro.Repository.Services.Features.Permissions.Users.Interfaces.Validation;
using Brivitro.Repository.Services.Interfaces;
using Brivitro.SharedExceptions;
using Microsoft.EntityFrameworkCore;
using System;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Application.Common.Exceptions;
using Brivitro.Repository.EntityFrameworkModel.Context;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.Repository.Services.SqlServer.Features.Permissions.Users.Services;

public class UsersUpdateService : BaseUsersWriteService, IUsersUpdateService
{
    private readonly IBasicSettingsQueryService settingsQueryService;
    private readonly IImageService imageService;
    private const int AVATAR_SIZE = 128;

    public UsersUpdateService(RepositoryDbContext repositoryContext, IUserUpdateValidationService userWriteValidationService, 
        IUsersQueryService usersQueryService, IBasicSettingsQueryService settingsQueryService, IImageService imageService)
        : base(repositoryContext, userWriteValidationService, usersQueryService)
    {
        this.settingsQueryService = settingsQueryService;
        this.imageService = imageService;
    }

    public async Task RestoreUser(int id)
    {
        var user = await usersQueryService.GetDeletedUser(id);
        // A null result throws, so restoring is refused for any id the query does not return as a
        // deleted user.
        if (user == null)
        {
            throw new ObjectNotFoundException("A user that has not been deleted or does not exist cannot be restored.");
        }

        user.Deleted = false;
        await RepositoryContext.SaveChangesAsync();
    }

    public async Task UpdateUser(UserUpdateDTO userUpdateDTO)
    {
        Licenses user = await usersQueryService.GetUser(userUpdateDTO.Id)
            .FirstOrDefaultAsync();
        
        if (user == null)
        {
            throw new ObjectNotFoundException();
        }

        // Validation runs with the stored login before any field is overwritten, because it
        // compares the old and new login to detect a rename.
        await Validate(userUpdateDTO, user.Login);

        user.Login = userUpdateDTO.Login;
        user.Name = userUpdateDTO.DisplayName;
        user.Email = userUpdateDTO.Email;
        
        // Source and ExternalId are write-once: an existing non-blank value is kept, and the DTO's
        // value only fills an empty or whitespace one.
        if (string.IsNullOrWhiteSpace(user.Source))
        {
            user.Source = userUpdateDTO.Source;
        }
        
        if (string.IsNullOrWhiteSpace(user.ExternalId))
        {
            user.ExternalId = userUpdateDTO.ExternalId;
        }
        
        // The image service gets AVATAR_SIZE in both size arguments plus the UpdateAvatar flag,
        // and whatever it returns replaces the stored avatar.
        user.Avatar = imageService.Resize(userUpdateDTO.Avatar, AVATAR_SIZE, userUpdateDTO.UpdateAvatar, AVATAR_SIZE);
        await RepositoryContext.SaveChangesAsync();
    }

    protected override async Task LookForErrors(string login, string displayName, BrivitroFormErrorsException errors, int? id = null, bool? hasChangedLogin = false, string email = null, string oldLogin = null)
    {
        // The old login is looked up, not the new one; when it is a database login and the login
        // changed, an error is added to the collected errors rather than thrown here.
        bool isDatabaseLogin = await usersQueryService.IsDatabaseLogin(oldLogin).FirstOrDefaultAsync();
        if (isDatabaseLogin && hasChangedLogin == true)
            errors.Add("login", "Can't change a login for User with database account.");
        // The base check receives hasChangedLogin as false, so its own handling of a changed login
        // is not triggered from this path.
        await base.LookForErrors(login: login, displayName: displayName, errors: errors, id: id, hasChangedLogin: false, email, oldLogin);
    }

    private async Task Validate(UserUpdateDTO userUpdateDTO, string oldLogin)
    {
        if (userUpdateDTO.UpdateAvatar && !string.IsNullOrEmpty(userUpdateDTO.Avatar))
        {
            var allowedExtensions = await settingsQueryService.GetWebAllowAvatarExtensions(CancellationToken.None);
            
            // For an avatar such as "data:image/png;base64,...", the text before the first ';' is
            // "data:image/png", and the part after its first '/' gives "png", which is lower-cased
            // and looked up in the allowed extensions.
            var givenExtension = userUpdateDTO.Avatar.Split(';').FirstOrDefault()?.Split('/')[1].ToLower();
            if (!allowedExtensions.Contains(givenExtension))
            {
                var errors = new BrivitroFormErrorsException();
                errors.Add("Avatar", "Given avatar file extension: '" + givenExtension + "' is not allowed.");
                // A disallowed extension throws at once, so the login and name validation below
                // does not run in that case.
                errors.ThrowIfHasErrors();
            }
        }
        
        await Validate(
            login: userUpdateDTO.Login, 
            displayName: userUpdateDTO.DisplayName,
            id: userUpdateDTO.Id,
            hasChangedLogin: !oldLogin.Equals(userUpdateDTO.Login),
            email: userUpdateDTO.Email,
            oldLogin: oldLogin);
    }
}
