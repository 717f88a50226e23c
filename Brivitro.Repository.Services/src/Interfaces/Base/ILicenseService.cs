/*
 * Declares asynchronous operations on user license records. These fetch the current user's
 * license, a license by login or by Guid, create one for a login, check web access for a user id,
 * and try to set initial permissions for a first user.
 */
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using System;
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Interfaces.Base;

public interface ILicenseService
{
    Task<Licenses> GetCurrentUserLicenseAsync();
    /// <summary>
    /// throwExceptionIfNotFound defaults to true, so callers must pass false to avoid the throwing
    /// behaviour its name describes.
    /// </summary>
    Task<Licenses> GetUserLicenseByLoginAsync(string login, bool throwExceptionIfNotFound = true);
    Task<Licenses> CreateUserAsync(string login);
    Task<bool> HasWebAccessPermissionAsync(int userId);
    Task TryCreateFirstUserInitialPermissionsAsync(Licenses license);
    Task<Licenses> GetUserByGuid(Guid guid);
}
