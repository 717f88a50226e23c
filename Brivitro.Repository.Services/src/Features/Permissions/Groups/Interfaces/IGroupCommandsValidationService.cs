using System.Threading.Tasks;
using Brivitro.SharedExceptions;

namespace Brivitro.Repository.Services.Features.Permissions.Groups.Interfaces;

/// <summary>
/// Rule checks run before group create, edit or delete; failures are reported as exceptions.
/// </summary>
public interface IGroupCommandsValidationService
{
    /// <summary> 
    /// Checks if group name is unique and don't have reserved characters.
    /// Checks if current user isn't trying to delete last admin group
    /// </summary>
    /// <exception cref="EmptyNameException"></exception>
    /// <exception cref="InvalidNameException"></exception>
    /// <exception cref="NonUniqueNameException"></exception>
    /// <exception cref="LastAdminException"></exception>
    Task Validate(string name, int? id = null);

    /// <summary>
    /// <exception cref="EntryPermissionException"></exception>
    /// <exception cref="LastAdminException"></exception>
    /// </summary>
    Task IsRemovingLastAdmin(int id);
}
