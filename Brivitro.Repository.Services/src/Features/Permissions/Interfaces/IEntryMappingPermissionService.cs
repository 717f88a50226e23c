/*
 * Declares checking edit permission for an entry mapping given entry id, object id and class.
 */
using System.Threading.Tasks;

namespace Brivitro.Repository.Services.Features.Permissions.Interfaces;

public interface IEntryMappingPermissionService
{
    Task<bool> IsUserPermittedToEdit(int entryId, int objectId, string objectClass);
}
